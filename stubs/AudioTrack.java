// Stand-in for Android's speaker: appends what it plays, as 16-bit mono PCM, to the file that SPEAKER names,
// taking as long as playing it would.
package android.media;

import java.io.FileOutputStream;
import java.nio.ByteBuffer;
import java.nio.ByteOrder;
import java.util.concurrent.locks.LockSupport;

public class AudioTrack {
    public static final int MODE_STREAM = 1;
    private final int rate;

    public AudioTrack(int streamType, int sampleRateInHz, int channelConfig, int audioFormat, int bufferSizeInBytes, int mode) {
        rate = sampleRateInHz;
    }

    public void play() {
    }

    public int write(short[] audioData, int offsetInShorts, int sizeInShorts) {
        ByteBuffer bytes = ByteBuffer.allocate(sizeInShorts * 2).order(ByteOrder.LITTLE_ENDIAN);
        bytes.asShortBuffer().put(audioData, offsetInShorts, sizeInShorts);
        try (FileOutputStream file = new FileOutputStream(System.getenv("SPEAKER"), true)) {
            file.write(bytes.array());
        } catch (Exception e) {
            // no file named: the sound goes nowhere
        }
        LockSupport.parkNanos(sizeInShorts * 1_000_000_000L / rate);
        return sizeInShorts;
    }

    public void stop() {
    }

    public void release() {
    }
}
