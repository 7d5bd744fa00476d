// Stand-in for the namespace of SQLite4Unity3d, Unity's fork of sqlite-net: its classes are served by the
// NuGet package sqlite-net-pcl, which the build file brings in with a global using of SQLite.
namespace SQLite4Unity3d
{
}
