/*
 * Orders e_ShapeType values by the enum's own comparison, ascending by underlying value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class GuideBoardShapeCompare : IComparer<e_ShapeType>
{
    public int Compare(e_ShapeType data1, e_ShapeType data2)
    {
        return data1.CompareTo(data2);
    }
}
