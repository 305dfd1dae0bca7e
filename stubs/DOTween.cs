// Stand-in for DOTween: the scripts import the DG.Tweening namespace and call nothing in it.
namespace DG.Tweening
{
}
