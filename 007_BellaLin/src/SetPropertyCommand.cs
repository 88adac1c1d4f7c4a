/*
 * Writes one property value to the camera under a temporary lock. Writes of the same property less
 * than 200 ms apart get a 50 ms pause first, tracked in static fields shared by all instances. On
 * failure the model's current value for the property is announced again, then busy is reported as
 * a warning and anything else as an error; execute always returns true.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
	class SetPropertyCommand : CameraCommand
    {
        /// <summary>
        /// Id of the last property written by any instance, updated after every upload attempt,
        /// successful or not.
        /// </summary>
        private static uint previousID = 0;
        private PropertyChangedEventArgs e;
        public SetPropertyCommand(CameraModel model, PropertyChangedEventArgs e) :
            base(model)
        {
            this.e = e;
        }

        #region [Properties]
        public override CommandType CommandType
        {
            get { return CommandType.SetProperty; }
        }

        public uint PorpertyID
        {
            get { return e.PropertyID; }
            set { e.PropertyID = value; }
        }

        public int Param
        {
            get { return e.Param; }
            set { e.Param = value; }
        }

        /// <summary>
        /// Size and Data are overwritten by Processor.put when a newer write with the same id and
        /// Param is merged into this queued command.
        /// </summary>
        public int Size
        {
            get { return e.Size; }
            set { e.Size = value; }
        }

        public object Data
        {
            get { return e.Data; }
            set { e.Data = value; }
        }
        #endregion


		public override bool execute(){
            uint uiPropertyID = e.PropertyID;
            int iParam = e.Param;
            int iSize = e.Size;
            object pData = e.Data;
            uint err = EDSDK.EDS_ERR_OK;

            bool unlockReady = false;

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = model.TemporaryLock();
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                unlockReady = true;
            }

            if( err == EDSDK.EDS_ERR_OK)
            {
                unchecked
                {
                    int time = Environment.TickCount;
                    Int64 tickDiff = 0;
                    // Handles Environment.TickCount wrapping past Int32.MaxValue to negative
                    // values: with tickCount 2,147,483,600 and time -2,147,483,600 the difference
                    // is 47 + 48 = 95.
                    if (time < 0 && tickCount >= 0)
                    {
                        tickDiff = Int32.MaxValue - tickCount;
                        tickDiff += time - Int32.MinValue;
                    }
                    else
                    {
                        tickDiff = (Int64)time - (Int64)tickCount;
                    }

                    if (previousID == uiPropertyID && tickDiff < 200)
                    {
                        System.Threading.Thread.Sleep(50);
                    }
                }
            }
            if( err == EDSDK.EDS_ERR_OK)
			{
                err = model.UploadProperty(uiPropertyID, iParam, iSize, pData);
                
                previousID = uiPropertyID;
                tickCount = Environment.TickCount;
            }

            if (unlockReady)
            {
                model.TemporaryUnLock();
            }

            if (err != EDSDK.EDS_ERR_OK)
            {
                model.notifyPropertyChanged(new PropertyChangedEventArgs(uiPropertyID, iParam, model.getProperty(uiPropertyID, iParam)));
                if (err == EDSDK.EDS_ERR_DEVICE_BUSY
                    )
                {
                    model.notifyWarning(new WarningEventArgs(err));
                }
                else
                {
                    model.notifyError(new ErrorEventArgs(err));
                }
            }

            LastError = err;
            return true;
		}

        /// <summary>
        /// Tick of the last upload attempt by any instance, first set when the type is initialized.
        /// </summary>
        static int tickCount = Environment.TickCount;
	}
}
