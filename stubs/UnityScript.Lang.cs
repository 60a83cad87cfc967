// Stand-in for the UnityScript.Lang library that several scripts import: they use nothing from it, so it is an empty
// namespace, compiled together with src/.
namespace UnityScript.Lang
{
}
