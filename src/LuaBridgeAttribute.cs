/*
 * Stores a Lua script path and function-name prefix for a class; ToString always returns a
 * constant.
 */
using UnityEngine;

public class LuaBridgeAttribute : System.Attribute {
    public LuaBridgeAttribute() {
    }

    public string LuaScript { get; set; }
    public string FunctionPrefix { get; set; }

    public override string ToString() {
        return "WrapAttribute";
    }
}
