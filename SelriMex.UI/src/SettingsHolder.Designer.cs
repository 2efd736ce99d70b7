sealed class SettingsHolder {
    public SelriMex.ModComSettings ModSettings;

    public SettingsHolder(SelriMex.ModComSettings settings) {
        this.ModSettings = settings;
    }
}
