// Stand-in for the CRI namespace: only named in a using line.
namespace CRI
{
}
