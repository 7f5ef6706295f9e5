// Stand-in of the Unity engine: RocketSoldierdie names the UnityEngine.AI namespace in a using and
// calls nothing in it, so the namespace only has to exist.
namespace UnityEngine.AI
{
	class Namespace {
	}
}
