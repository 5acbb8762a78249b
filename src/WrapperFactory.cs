/*
 * Same IJsonWrapper factory delegate as LitJson's, declared here outside any namespace.
 */
using LitJson;

public delegate IJsonWrapper WrapperFactory ();
