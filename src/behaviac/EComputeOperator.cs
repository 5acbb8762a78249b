/*
 * E_INVALID is the zero default; the four arithmetic operators follow as 1 to 4.
 */
namespace behaviac
{
    public enum EComputeOperator
    {
        E_INVALID,
        E_ADD,
        E_SUB,
        E_MUL,
        E_DIV
    }
}
