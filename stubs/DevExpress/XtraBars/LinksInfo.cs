// Stand-in for DevExpress.XtraBars.LinksInfo.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (var info in infos)
                Add(info);
        }
    }
}
