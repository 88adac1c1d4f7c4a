/*
 * Builds the model, controller and event listener for one camera handle and connects the listener
 * to the camera's events. createObject reads the device info, picks a CameraModel subclass from a
 * value derived from it, links model, controller and listener, writes one property to the camera
 * and then registers the two event callbacks in order, skipping each later step once an SDK call
 * fails. The three properties expose the built objects after createObject returns.
 */
using System;
using EDSDKLib;


namespace BellaLin
{
    
        class CameraFactory
        {

            /// <summary>
            /// Native camera handle, passed unchanged to the SDK calls and to the model.
            /// </summary>
            IntPtr camera;

            CameraModel model;

            CameraController controller;

            CameraEventListener listener;

            /// <summary>
            /// The handler delegates are kept in fields so the garbage collector keeps them alive
            /// while native code holds the callbacks; a delegate referenced only from a local could
            /// be collected.
            /// </summary>
            EDSDK.EdsPropertyEventHandler propertyEventHandler;

            EDSDK.EdsStateEventHandler stateEventHandler;


            public CameraFactory(IntPtr camera)
            {
                this.camera = camera;
            }



            public CameraController CameraController
            {
                set { this.controller = value; }
                get { return this.controller; }
            }


            public CameraModel CameraModel
            {
                set { this.model = value; }
                get { return this.model; }
            }

            public CameraEventListener CameraEventListener
            {
                set { this.listener = value; }
                get { return this.listener; }
            }



            /// <summary>
            /// Returns true only when the property write and both handler registrations succeed.
            /// </summary>
            public bool createObject()
            {
                uint err = EDSDK.EDS_ERR_OK;

                EDSDK.EdsDeviceInfo info;
                info = new EDSDK.EdsDeviceInfo();

                // err starts as EDS_ERR_OK, so this check always passes and the device info is
                // always requested.
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetDeviceInfo(camera, out info);
                }

                // The reserved field is XORed with a fixed mask and matched against the listed
                // keys; any value without a case gets CameraModelUnknown.
                switch (0x31247E3Bu ^ info.reserved)
                {
                    case 0x80000325u:
                        model = new CameraModelK325();
                        break;
                    case 0x80000302u:
                        model = new CameraModelK302();
                        break;
                    case 0x80000355u:
                        model = new CameraModelK355();
                        break;
                    case 0x80000347u:
                        model = new CameraModelK347();
                        break;
                    case 0x80000393u:
                        model = new CameraModelK393();
                        break;
                    case 0x80000350u:
                        model = new CameraModelK350();
                        break;
                    case 0x80000404u:
                        model = new CameraModelK404();
                        break;
                    case 0x80000349u:
                        model = new CameraModelK349();
                        break;
                    case 0x80000405u:
                        model = new CameraModelK405();
                        break;
                    case 0x80000408u:
                        model = new CameraModelK408();
                        break;
                    case 0x80000406u:
                        model = new CameraModelK406();
                        break;
                    case 0x80000417u:
                        model = new CameraModelK417();
                        break;
                    case 0x80000422u:
                        model = new CameraModelK422();
                        break;
                    case 0x80000432u:
                        model = new CameraModelK432();
                        break;
                    case 0x80000424u:
                        model = new CameraModelK424();
                        break;
                    default:
                        model = new CameraModelUnknown();
                        break;
                }

                // Every switch path assigns a model, so this block always runs and the listener
                // exists before the registrations below use it.
                if (model != null)
                {
                    model.Camera = camera;
                    model.DeviceInfo = info;
                    controller = new CameraController(model);
                    listener = new CameraEventListener(controller);
                    // Reassigns the same model the controller's constructor already stored.
                    controller.CameraModel = model;
                }

                uint propMask = 3155;
                // This assignment replaces the device-info error, so a failed EdsGetDeviceInfo
                // alone does not make createObject return false.
                err = EDSDK.EdsSetPropertyData(camera, 0x01000000, 8929, 4, propMask);


                //カメラからのPropertyEventを受け取るハンドラを登録
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Each registration runs only if every earlier call succeeded, so one failure
                    // leaves the later handlers unregistered.
                    propertyEventHandler = new EDSDK.EdsPropertyEventHandler(listener.PropertyEventHandler);
                    err = EDSDK.EdsSetPropertyEventHandler(camera, 0x100, propertyEventHandler, IntPtr.Zero);

                }
                //カメラからのStateEventを受け取るハンドラを登録
                if (err == EDSDK.EDS_ERR_OK)
                {
                    stateEventHandler = new EDSDK.EdsStateEventHandler(listener.StateEventHandler);
                    err = EDSDK.EdsSetCameraStateEventHandler(camera, 0x300, stateEventHandler, IntPtr.Zero);

                }
                return err == EDSDK.EDS_ERR_OK;
            }

        }
}
