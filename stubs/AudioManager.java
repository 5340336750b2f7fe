// Stand-in for Android's AudioManager constants.
package android.media;

public class AudioManager {
    public static final int STREAM_MUSIC = 3;
}
