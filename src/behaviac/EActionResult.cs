/*
 * Bit flags: EAR_all combines success 1 and failure 2, so it equals 3.
 */
using System;

namespace behaviac
{
    [Flags]
    public enum EActionResult
    {
        EAR_none = (0),
        EAR_success = (1),
        EAR_failure = (2),
        EAR_all = (EAR_success | EAR_failure)
    }
}
