/*
 * Defines a marker attribute that carries no data and sets no usage restrictions; ToString returns
 * the class name as a fixed string.
 */
using System;
using Valvalor.LuaLib;
using Valvalor.LuaWrap;
using ProtoCfg;
using ProtoCfg.ActionLayer.Data;
using ProtoCfg.ActionLayer.Match;
using UnityEngine;
using Vectrosity;
using ActionLayer;
using LuaInterface;
using AOT;
using PBActionLayer;

public class WrapAttribute : System.Attribute
{
    public WrapAttribute()
        : base()
    {
    }

    public override string ToString()
    {
        return "WrapAttribute";
    }
}
