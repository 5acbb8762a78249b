/*
 * Parameterless delegate returning an IJsonWrapper, so callers choose how wrappers are built.
 */
namespace LitJson
{
	public delegate IJsonWrapper WrapperFactory ();
}
