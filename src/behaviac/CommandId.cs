/*
 * Internal command ids start at 1, so zero matches no member.
 */
namespace behaviac
{
    enum CommandId
    {
        CMDID_INITIAL_SETTINGS = 1,
        CMDID_TEXT = 2,
        CMDID_WORKSPACE = 3,
    }
}
