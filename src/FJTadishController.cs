// Billing state: FcAdvertising sets the flag once Unibill reports success.
public static class FJTadishController
{
	public static bool InicializedSuccesfully = false;
}
