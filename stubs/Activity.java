// Stand-in for Android's Activity.
package android.app;

public class Activity {
    protected void onCreate(android.os.Bundle savedInstanceState) {
    }
}
