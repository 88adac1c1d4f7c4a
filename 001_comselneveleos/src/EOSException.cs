using System;

namespace com.selnevel.eos
{
	/// <summary>
	/// This exception class represents an error or exceptional condition that a user program might want to catch.
	/// This class is the native eos exception class.
	/// This class extends System.SystemException.
	/// 
	/// </summary>
	[Serializable]
	internal class EOSException : System.SystemException
	{
		internal virtual EOSError Error
		{
			get
			{
				return mError;
			}
		}
		
		internal EOSError mError;
		
		
		/// <summary>
		/// EOSError does not override ToString(), so the message is only the type name. Read Error
		/// for the ID.
		/// </summary>
		internal EOSException(EOSError inError):base(inError.ToString())
		{
			this.mError = inError;
		}
		
		internal static void  throwIf_(bool b)
		{
            // A bare condition always raises EOS_ERR_UNKNOWN.
            if (b) { throw new EOSException(new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_UNKNOWN)); }
		}
		
		internal static void  throwIf_(bool b, EOSError inEOSError)
		{
			if (b)
			{
				throw new EOSException(inEOSError);
			}
		}
		
		internal static void  throwIfNull_(object o)
		{
			if (o == null)
			{
				// By default, null is reported as a memory allocation failure.
				throw new EOSException(new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_MEM_ALLOC_FAILED));
			}
		}
		
		internal static void  throwIfNull_(object o, EOSError inEOSError)
		{
			if (o == null)
			{
				throw new EOSException(inEOSError);
			}
		}
		
		/// <summary>
		/// Any nonzero raw result is wrapped with INTERNAL type and its code kept unchanged. A
		/// result of 0 passes.
		/// </summary>
		internal static void  throwIfSDKError_(int inSDKError)
		{
			if (inSDKError != EOSError.EOS_ERR_OK)
			{
				throw new EOSException(new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_INTERNAL, inSDKError));
			}
		}
		
		internal static void  throwIfEOSError_(EOSError inEOSError)
		{
			if (inEOSError.ErrorID != EOSError.EOS_ERR_OK)
			{
				throw new EOSException(inEOSError);
			}
		}
	}
}
