/*
 * Double buffers drawing over a window's full device context. The constructor copies the window's
 * current pixels into a compatible memory bitmap, the caller draws through GetGraphics, and
 * Dispose copies the bitmap back to the window and releases the GDI objects.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using System.Drawing;
using System.Windows.Forms;

namespace Framework.UIComponent.Utility
{
	/// <summary>
	/// Off-screen memory device context for drawing into a window.
	/// </summary>
	internal class MemDC : IDisposable
	{
		private const int SRCCOPY = 0x00CC0020;

		private IntPtr handle;
		private IntPtr hDC;
		private IntPtr cDC;
		private IntPtr cBMP;
		private IntPtr oldBMP;

		private int height;
		private int width;

		private bool disposed;

		public MemDC(IntPtr Handle, int Width, int Height)
		{
			handle = Handle;
			height = Height;
			width = Width;

			// GetWindowDC covers the whole window, and the initial BitBlt seeds the bitmap with
			// the current screen pixels, so areas the caller doesn't draw survive the copy back.
			hDC = WIN32.GetWindowDC(handle);
			cDC = WIN32.CreateCompatibleDC(hDC);

			if (cDC == IntPtr.Zero)
			{
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}

			cBMP = WIN32.CreateCompatibleBitmap(hDC, width, height);
			oldBMP = WIN32.SelectObject(cDC, cBMP);
			WIN32.BitBlt(cDC, 0, 0, width, height, hDC, 0, 0, SRCCOPY);
		}

		public Graphics GetGraphics()
		{
			return Graphics.FromHdc(cDC);
		}

		public void Dispose()
		{
			if (!disposed)
			{
				// The copy back happens before the bitmap is deselected and deleted.
				WIN32.BitBlt(hDC, 0, 0, width, height, cDC, 0, 0, SRCCOPY);

				// The bitmap can be deleted only once the DC holds its first one again.
				WIN32.SelectObject(cDC, oldBMP);
				WIN32.DeleteObject(cBMP);
				WIN32.DeleteDC(cDC);
				WIN32.ReleaseDC(handle, hDC);

				disposed = true;
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Runs Dispose only if it has not run yet.
		/// </summary>
		~MemDC()
		{
			if (!disposed)
			{
				Dispose();
			}
		}
	}
}
