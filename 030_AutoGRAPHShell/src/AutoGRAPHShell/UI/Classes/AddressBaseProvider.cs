/*
 * Returns the address-base collection held in GlobalSettings.addressBaseAga2, unchanged.
 */
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.Classes {
	public class AddressBaseProvider : AGInterfaces.IAddressBaseProvider{
		public AddressBaseAga2.IAddressBaseCollection GetAddressBaseCollection() {
			return GlobalSettings.addressBaseAga2;
		}
	}
}
