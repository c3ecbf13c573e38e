public enum PopupType {
    PURCHASE_FAILED,
    HD_LANG_SELECT,
    HD_SYNC_REQUEST,
    HD_GAME_INFO
}
