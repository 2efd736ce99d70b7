using AGInterfaces;
using System;
using System.Drawing;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// Represents the result of a client factory request for status
    /// </summary>
    public sealed class GetValueResult
    {
        /// <summary>
        /// Represents the current caption of status
        /// </summary>
        public readonly string Caption;
        /// <summary>
        /// Represents the GUID for element or group from where the value should be loaded. If indirect link isned't used, then this value is null
        /// </summary>
        public Guid? ID;
        /// <summary>
        /// Represents the image associated with current state. Can be null.
        /// </summary>
        public readonly Image Image;
        /// <summary>
        /// Represents the name of the image associated with current state. Can be null.
        /// </summary>
        public readonly string ImageName;
        /// <summary>
        /// Represents the type "Who defines current status"
        /// </summary>
        public readonly StatusesDefinedType definedBy;

        /// <summary>
        /// Represents the empty result, with absent caption. This feild is readonly
        /// </summary>
        public static readonly GetValueResult Empty = new GetValueResult(string.Empty);



        /// <summary>
        /// Initializes a new instance of <see cref="GetValueResult"/> type
        /// </summary>
        /// <param name="caption">Represents the <see cref="Caption"/> feild for this type</param>
        /// <param name="definedBy">Represents the <see cref="definedBy"/> feild for this type</param>
        /// <param name="imageName">Represents the <see cref="ImageName"/> feild for this type</param>
        /// <param name="image">Represents the <see cref="Image"/> feild for this type</param>
        public GetValueResult(string caption, StatusesDefinedType definedBy = StatusesDefinedType.None, string imageName = null, Image image = null)
        {
            // All fields are set only here, so an instance cannot change after construction apart
            // from the public ID field.
            this.Caption = caption;
            this.definedBy = definedBy;
            this.ImageName = imageName;
            this.Image = image;
        }



        /// <summary>
        /// Represents the value, which means to <see langword="true"/> if all the fields of this type are <see langword="null"/> or empty
        /// </summary>
        public bool IsEmpty => Caption == string.Empty
                            && string.IsNullOrEmpty(ImageName)
                            && !ID.HasValue
                            && definedBy == StatusesDefinedType.None
                            && Image == null;
    }
}
