// Stand-in for the event type of the UnionAssets.FLE event system, written from its only user
// (src/UnionAssets/FLE/DelegateDefine.cs, which names it as a type only).
namespace UnionAssets.FLE
{
    public class CEvent { }
}
