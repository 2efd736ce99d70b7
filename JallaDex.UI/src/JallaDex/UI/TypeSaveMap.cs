/*
 * Lists three public map save types, numbered 0, 1 and 2 in declaration order.
 */
using DevExpress.XtraEditors;

namespace JallaDex.UI
{
	public enum TypeSaveMap
	{
		Agv,
		AgvPoint,
		agvp_key
	}
}
