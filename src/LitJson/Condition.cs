/*
 * Five internal states, InArray through Value, with InArray as the zero default.
 */
namespace LitJson
{
	internal enum Condition
	{
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
