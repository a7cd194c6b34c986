// Stand-in for CRI Sofdec2's CriMana namespace (the movie player): only the namespace is named, in
// using lines.
namespace CriMana
{
}
