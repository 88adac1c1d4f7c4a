/*
 * Hands a numbered block of bytes to the camera through EdsSetWftData, taking the length from the
 * array itself. WftData returns the same array the caller passed in.
 */
using System;


namespace com.selnevel.eos
{

    class EOSSetWftDataCommand : EOSCameraCommand
    {
        private byte[] wftData;
        private int mNumber;
        public EOSSetWftDataCommand(EOSCamera inCamera, int inNum, byte[] inWftData) : base(inCamera)
        {
            mNumber = inNum;
            wftData = inWftData;
        }
        public byte[] WftData
        {
            get
            {
                return wftData;
            }
        }
        public override void executeCommand()
        {
            try
            {
                // A null array throws on Length and is reported as UNKNOWNERROR.
                EOSException.throwIfSDKError_(EDSDK.EdsSetWftData(mCamera.getCameraRef(), mNumber, wftData.Length, wftData));
            }
            catch (EOSException ex)
            {
                mError = ex.Error;
            }
            catch (Exception ex)
            {
                mError = EOSError.UNKNOWNERROR;
            }
        }
    }
}
