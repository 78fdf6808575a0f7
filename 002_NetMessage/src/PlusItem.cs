/*
 * A plain holder of a plus type with its value and count.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using gs;
using NetMessage;


public class PlusItem
{
    public NetMessage.ePLUS_TYPE _plusType;
    public int _nPlusValue;
    public int _nPlusCount;
}
