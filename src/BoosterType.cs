public enum BoosterType {
    STRIPE_VERTICAL,
    STRIPE_HORIZONTAL,
    DIAGONALS,
    SQUARE,
    SUPER_COLOR,
    FLYER,
    HUMMER,
    BRUSH
}
