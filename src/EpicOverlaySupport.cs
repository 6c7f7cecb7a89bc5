using System;
using System.Runtime.InteropServices;
using TorsaNix.Utils;
using Epic.OnlineServices;
using Epic.OnlineServices.Platform;

/// <summary>
/// Interface to Unity DLL that enables Epic Games overlay support.
/// </summary>
public class EpicOverlaySupport
{
	/// <summary>
	/// BinaryName is the native plugin's file name without an extension, as DllImport resolves it.
	/// </summary>
	public const string BinaryType = "Shipping";
	public const string BinaryName = "GfxPluginEOS-Win64-Shipping";

	private const string m_debugModule = "EpicOverlay";

	/// <summary>
	/// Each entry point loads at its first call. A missing plugin raises DllNotFoundException,
	/// which every wrapper catches.
	/// </summary>
	[DllImport(BinaryName)]
	private static extern bool EpicNative_IsEnabled();

	[DllImport(BinaryName)]
	private static extern Result EpicNative_GetResult();

	[DllImport(BinaryName)]
	private static extern IntPtr EpicNative_GetPlatformHandle();

	/// <summary>
	/// Check if DLL enabling overlay support is loaded and available.
	/// </summary>
	public static bool IsEnabled()
	{
		try
		{
			return EpicNative_IsEnabled();
		}
		catch (DllNotFoundException)
		{
			// A missing plugin is logged only as info and reported as disabled.
			AsmoLogger.Info(m_debugModule, "Overlay Support DLL GfxPluginEOS-Win64-Shipping not available.");
			return false;
		}
	}

	/// <summary>
	/// Get errors encountered by Unity plugin code.
	/// </summary>
	public static Result GetResult()
	{
		try
		{
			return EpicNative_GetResult();
		}
		catch (DllNotFoundException dllNotFoundException)
		{
			AsmoLogger.Error(m_debugModule, dllNotFoundException.Message);
			// A missing plugin is reported as InvalidState.
			return Result.InvalidState;
		}
	}

	/// <summary>
	/// Return an Epic Games PlatformInterface using a handle created in the Unity DLL.
	/// </summary>
	public static PlatformInterface GetPlatformInterface()
	{
		try
		{
			PlatformInterface retval = null;
			IntPtr platformHandle = EpicNative_GetPlatformHandle();
			// A zero handle yields null, so callers must check for null.
			if (platformHandle != IntPtr.Zero)
			{
				retval = new PlatformInterface(platformHandle);
			}
			return retval;
		}
		catch (DllNotFoundException dllNotFoundException)
		{
			AsmoLogger.Error(m_debugModule, dllNotFoundException.Message);
			return null;
		}
	}
}
