// Stand-in for the FingerGestures plug-in: gesture types named only as type arguments in the Lua AOT list (empty).
public class DragGesture { }
public class LongPressGesture { }
public class PinchGesture { }
public class PointCloudGesture { }
public class PointCloudGestureTemplate { }
public class SwipeGesture { }
public class TapGesture { }
public class TwistGesture { }
