/// <summary>
/// Store ids. The package name is a placeholder to be replaced by the published one.
/// </summary>
public class ids {

	public const string PACKAGE_NAME = "com.example.hammerquest";
}
