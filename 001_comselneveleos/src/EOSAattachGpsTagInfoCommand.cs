/*
 * Attaches NMEA GPS tag data to a camera object as a deferred command: the constructor keeps the
 * tag object, and executeCommand later passes its ID and NMEA string with the camera reference to
 * the SDK, storing any failure in mError rather than throwing.
 */
using System;
using static com.selnevel.eos.EOSData;

namespace com.selnevel.eos
{
    /*
    * Command class for EdsAttachGpsTagInfo. 
    */
    internal class EOSAattachGpsTagInfoCommand : EOSCameraCommand
    {
        private EOSGpsTagObject mGpsTagObject;

        public EOSAattachGpsTagInfoCommand(EOSCamera inCamera, EOSGpsTagObject inGpsTagObject) : base(inCamera)
        {
            mGpsTagObject = inGpsTagObject;
        }
        public override void executeCommand()
        {
            try
            {
                int objectId = mGpsTagObject.ObjectID;
                string nmeaGpsString = mGpsTagObject.NmeaGpsStringValue;

                // An SDK error result becomes an EOSException, whose error code the first catch
                // keeps.
                EOSException.throwIfSDKError_(EDSDK.EdsAttachGpsTagInfo(mCamera.getCameraRef(), objectId, nmeaGpsString));
            }
            catch (EOSException cameraException)
            {
                mError = cameraException.Error;
            }
            catch (Exception)
            {
                // Any other exception maps to UNKNOWNERROR.
                mError = EOSError.UNKNOWNERROR;
            }
        }

    }
}
