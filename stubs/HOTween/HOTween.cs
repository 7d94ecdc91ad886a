// Stand-in for the HOTween tweening library: the scripts only name its namespaces and call nothing in them.
namespace Holoville.HOTween.Plugins { }
