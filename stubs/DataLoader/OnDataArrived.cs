// Stand-in for the maker's DataLoader library: the devices' data came from the program's server.
namespace DataLoader
{
    public delegate void OnDataArrived(object sender, ResponseData[] data);
}
