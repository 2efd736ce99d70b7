/// <summary>What the route calculation is doing.</summary>
internal enum ChangeMode
{
    RouteIsCalculating,
    GetAllDirections,
    SortRoutes
}
