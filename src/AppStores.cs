/// <summary>
/// Enumerates seven app store targets as lowercase named values.
/// </summary>
public enum AppStores
{
    google,
    amazon,
    ios,
    slideme,
    opera,
    samsung,
    mobango
}
