/*
 * Conversion callbacks: the internal one maps object to object, the generic TJson to TValue.
 */
namespace LitJson
{
	internal delegate object ImporterFunc (object input);
	public delegate TValue ImporterFunc<TJson,TValue> (TJson input);
}
