// Stand-in for Android's microphone: reads 16-bit mono PCM from the file that MICROPHONE names, in real time,
// with silence past its end, picking up what is appended to it later.
package android.media;

import java.io.RandomAccessFile;
import java.nio.ByteBuffer;
import java.nio.ByteOrder;
import java.util.concurrent.locks.LockSupport;

public class AudioRecord {
    private final int rate;
    private long position;

    public AudioRecord(int audioSource, int sampleRateInHz, int channelConfig, int audioFormat, int bufferSizeInBytes) {
        rate = sampleRateInHz;
    }

    public void startRecording() {
    }

    public int read(short[] audioData, int offsetInShorts, int sizeInShorts) {
        byte[] bytes = new byte[sizeInShorts * 2];
        try (RandomAccessFile file = new RandomAccessFile(System.getenv("MICROPHONE"), "r")) {
            file.seek(position);
            position += Math.max(file.read(bytes), 0) / 2 * 2;
        } catch (Exception e) {
            // no file yet: silence
        }
        ByteBuffer.wrap(bytes).order(ByteOrder.LITTLE_ENDIAN).asShortBuffer().get(audioData, offsetInShorts, sizeInShorts);
        LockSupport.parkNanos(sizeInShorts * 1_000_000_000L / rate);
        return sizeInShorts;
    }
}
