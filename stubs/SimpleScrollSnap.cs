// Stand-in for the Simple Scroll-Snap asset: lvlCuerpoFin.cs imports its namespace and uses none of
// its members, so the namespace is declared empty.
namespace DanielLochner.Assets.SimpleScrollSnap
{
}
