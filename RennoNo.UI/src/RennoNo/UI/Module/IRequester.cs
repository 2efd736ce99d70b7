/*
 * Request takes any object and returns an object in answer.
 */
namespace RennoNo.UI.Module
{
	public interface IRequester
	{
		object Request(object request);
	}
}
