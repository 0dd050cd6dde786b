// Stand-in for a Unity JSONObject library: named only as a type argument in the Lua AOT list (empty).
public class JSONObject { }
