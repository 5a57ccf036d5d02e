/// <summary>
/// Creates a single GLinkAndroid on the first sharedInstance call and returns that same object on
/// every later call.
/// </summary>
public class GLink {
    public GLink () {}

    static IGLink glink = null;
    public static IGLink sharedInstance() {
        if( glink == null ) {
            glink = new GLinkAndroid();
        }
        return glink;
    }
}
