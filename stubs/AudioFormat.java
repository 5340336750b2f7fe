// Stand-in for Android's AudioFormat constants.
package android.media;

public class AudioFormat {
    public static final int CHANNEL_IN_MONO = 16, CHANNEL_OUT_MONO = 4, ENCODING_PCM_16BIT = 2;
}
