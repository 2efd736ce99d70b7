// Stand-in for DevExpress (ISkinProvider): something that names the skin in use.
using System;

namespace DevExpress.Skins
{
    public interface ISkinProvider
    {
        string SkinName { get; }
    }
}
