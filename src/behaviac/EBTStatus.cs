/*
 * Four statuses numbered 0 to 3; BT_INVALID is the zero default.
 */
namespace behaviac
{
    public enum EBTStatus
    {
        BT_INVALID,
        BT_SUCCESS,
        BT_FAILURE,
        BT_RUNNING,
    }

    
}
