// Stand-in for the Android host: the app's files name these namespaces in usings and call nothing in them,
// so each holds one empty type for the usings to compile.
namespace Android.Content.Res { public sealed class Resources { } }
namespace Android.Graphics { public sealed class Color { } }
namespace Android.Graphics.Drawables { public class Drawable { } }
namespace Android.Util { public static class Log { } }
namespace Android.Locations { public class LocationManager { } }
namespace Android.Net.Wifi { public class WifiManager { } }
namespace Java.Util { public class Date { } }
