// Placeholder for the tweening library DG.Tweening: GameController has only its using, so the namespace holds
// one empty type and nothing more.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
