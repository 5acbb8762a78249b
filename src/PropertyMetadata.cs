/*
 * Same three-field layout as the LitJson struct, declared here outside any namespace.
 */
using System;
using System.Reflection;

internal struct PropertyMetadata
{
    public MemberInfo Info;
    public bool       IsField;
    public Type       Type;
}
