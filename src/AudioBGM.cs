public static class AudioBGM {
    public static bool muted;

    public static void SetMuted(bool value) {
        muted = value;
    }
}
