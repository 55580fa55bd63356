// Stand-in for the DOTween library, which no registry serves: src/ only names it in `using` lines.
namespace DG.Tweening { }
