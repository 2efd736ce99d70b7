namespace RennoNo.UI.Module.Form
{
	/// <summary>Which photos a photo loader tab shows: those the trucks' cameras took, or the others.</summary>
	internal enum PhotoLoaderKind
	{
		TruckPhoto,
		OtherPhoto
	}
}
