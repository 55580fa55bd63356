/// <summary>
/// Holds the package id and the store page link built from it.
/// </summary>
public class constants {
    public const string PACKAGE_ID = "com.example.racing";
    public const string URL_STORE_ANDROID = "https://play.google.com/store/apps/details?id=" + PACKAGE_ID;
}
