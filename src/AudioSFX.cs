public static class AudioSFX {
    public static bool muted;

    public static void SetMuted(bool value) {
        muted = value;
    }
}
