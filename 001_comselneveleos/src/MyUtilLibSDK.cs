/*
 * Wraps native utility functions that take a byte buffer and its JPEG size, either reading width
 * and height or decoding into an image, and adds a small ObjectContainer for handing values back.
 * tjDecompressHeader calls the native header function through out ints. It then stores width and
 * height in the caller's arguments when they are ObjectContainers.
 */
using System;
using System.Runtime.InteropServices;
using IImage = Microsoft.Maui.Graphics.IImage;



namespace com.selnevel.eos
{
	public class MyUtilLibSDK
	{
        public class ObjectContainer
        {
		public virtual bool NullObject
		{
			get
			{
				return mObject == null;
			}
        }

            public virtual object Object
        {
            get
            {
                return mObject;
            }
            set
            {
                mObject = value;
            }
        }

					public virtual int Integer
		{
			get
			{
				// Unboxes as int, and throws if the stored object is null or not a boxed int.
				return (int)mObject;
			}
		}

        #region Variable Zone
        #endregion

        #region Function Zone
        public ObjectContainer()
            { }

        public ObjectContainer(object inObject)
        {
            mObject = inObject;
        }
        #endregion
        private object mObject;


        }

		[DllImport("UtilLibSDK", EntryPoint = "tjDecompressHeaderJNI", SetLastError = true)]
		public static extern int tjDecompressHeaderJNI(byte[] inbuffer, int inJpegSize, object outWidth, object outHeight);

		/// <summary>
		/// Same native entry point as above, declared with out ints so the results come back as
		/// plain values.
		/// </summary>
		[DllImport("UtilLibSDK", EntryPoint = "tjDecompressHeaderJNI", SetLastError = true)]
		private static extern int tjDecompressHeaderJNI(byte[] inbuffer, int inJpegSize, out int outWidth, out int outHeight);

		public static int tjDecompressHeader(byte[] inbuffer, int inJpegSize, object outWidth, object outHeight)
		{
			int width, height;
			int result = tjDecompressHeaderJNI(inbuffer, inJpegSize, out width, out height);
			// Arguments that are not ObjectContainers are left untouched, so the caller gets no
			// width or height through them.
			if (outWidth is ObjectContainer widthBox)
			{
				widthBox.Object = width;
			}
			if (outHeight is ObjectContainer heightBox)
			{
				heightBox.Object = height;
			}
			return result;
		}

		[DllImport("UtilLibSDK", EntryPoint = "tjDecompressJNI", SetLastError = true)]
		public static extern int tjDecompressJNI(byte[] inbuffer, int inJpegSize, IImage outBitmap);

		public static int tjDecompress(byte[] inbuffer, int inJpegSize, IImage outBitmap)
		{
			// Passes straight through to the native call and returns its result unchanged.
			return tjDecompressJNI(inbuffer, inJpegSize, outBitmap);
		}

	}
}

/// <summary>
/// Minimal runnable contract with one Run method; EOSTryCancelCommand holds one in its mTask field.
/// </summary>
public interface IThreadRunnable
{
	void Run();
}
