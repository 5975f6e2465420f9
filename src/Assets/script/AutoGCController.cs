// Frees memory before a level is loaded, then calls back with the caller's argument (the level to load).
public class AutoGCController
{
	public delegate void GC_CALLBACK(object callbackArg);

	public static void GC(GC_CALLBACK callback, object callbackArg)
	{
		System.GC.Collect();
		System.GC.WaitForPendingFinalizers();
		if (callback != null)
		{
			callback(callbackArg);
		}
	}
}
