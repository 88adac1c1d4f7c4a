using EDSDKLib;

using System;
using System.Diagnostics;

namespace BellaLin {
	/// <summary>
	/// This is responsible for checking the type of camera and
	/// generating instances of the camera controller and camera model depending on the camera.
	/// </summary>
	class CameraFactory {
		private IntPtr			camera;			// A camera reference
		private CameraModel		model;			// A camera model
		private CameraController controller;	// A camera controller
		private CameraEventListener listener;	// A camera event handler
		/// <summary>
		/// The three handler delegates are held as fields for as long as the factory lives, so
		/// native callbacks keep a live target.
		/// </summary>
		private EDSDK.EdsPropertyEventHandler	propertyEventHandler;	// A camera event handler
		private EDSDK.EdsObjectEventHandler		objectEventHandler;		// A camera event handler
		private EDSDK.EdsStateEventHandler		stateEventHandler;		// A camera event handler	

		/// <summary>
		/// A static override shared by every factory instance. Non-zero values force createObject
		/// to build that model whatever the attached device reports.
		/// </summary>
		public static uint		cleateModelID = 0;	// Create/Change cameraModel.
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="camera">Camera reference</param>
		public CameraFactory( IntPtr  camera ) {
			// Only the reference is stored. Nothing is queried from the camera until createObject
			// runs.
			this.camera = camera;
		}	
			
		/// <summary>
		/// Gets the camera controller.
		/// </summary>
		public CameraController CameraController {
			get {return controller;}
			set {controller = value;}
		}

		/// <summary>
		/// Gets the camera model.
		/// </summary>
		public CameraModel CameraModel {
			get {return model;}
			set {model = value;}
		}

		/// <summary>
		/// Gets the event listener of the camera.
		/// </summary>
		public CameraEventListener CameraEventListener {
			get {return listener;}
			set {listener = value;}
		}

		/// <summary>
		/// Gets the model ID of a camera model object.
		///	It's for the case that there is no camera device (offline mode)
		/// </summary>
		/// <param name="model">Camera model.</param>
		public static uint ModelID(CameraModel model)
		{
			if(model is CameraModelK518)		return (uint)2147484952;
			if(model is CameraModelD227)		return (uint)1073742375;
			if(model is CameraModelK516)		return (uint)2147484950;
			if(model is CameraModelK495)		return (uint)2147484821;
			if(model is CameraModelK496)		return (uint)2147484822;
			if(model is CameraModelK498)		return (uint)2147484824;
			if(model is CameraModelK487)		return (uint)2147484807;
			if(model is CameraModelK480)		return (uint)2147484800;
			if(model is CameraModelD218)		return (uint)1073742360;
			if(model is CameraModelK465)		return (uint)2147484773;
			if(model is CameraModelK464)		return (uint)2147484772;
			if(model is CameraModelK450)		return (uint)2147484752;
			if(model is CameraModelK481)		return (uint)2147484801;
			if(model is CameraModelK468)		return (uint)2147484776;
			if(model is CameraModelK421)		return (uint)2147484705;
			if(model is CameraModelK453)		return (uint)2147484755;
			if(model is CameraModelK428)		return (uint)2147484712;
			if(model is CameraModelEC811)		return (uint)2065;
			if(model is CameraModelEC812)		return (uint)2066;
			if(model is CameraModelK435)		return (uint)2147484725;
			if(model is CameraModelK437)		return (uint)2147484727;
			if(model is CameraModelK436)		return (uint)2147484726;
			if(model is CameraModelEC394)		return (uint)60030976;
			if(model is CameraModelEC398)		return (uint)60293120;
			if(model is CameraModelEC412) 		return (uint)1042;
			if(model is CameraModelK424)		return (uint)2147484708;
			if(model is CameraModelK433)		return (uint)2147484723;
			if(model is CameraModelK405)		return (uint)2147484677;
			if(model is CameraModelK406)		return (uint)2147484678;
			if(model is CameraModelK408)		return (uint)2147484680;
			if(model is CameraModelK417)		return (uint)2147484695;
			if(model is CameraModelK422)		return (uint)2147484706;
			if(model is CameraModelEC407)		return (uint)67567616;
			if(model is CameraModelK404)		return (uint)2147484676;
			if(model is CameraModelK432)		return (uint)2147484722;
			if(model is CameraModelK349)		return (uint)2147484489;
			if(model is CameraModelK350)		return (uint)2147484496;
			if(model is CameraModelK328)		return (uint)2147484456;
			if(model is CameraModelK401)		return (uint)2147484673;
			if(model is CameraModelK382)		return (uint)2147484546;
			if(model is CameraModelK393)		return (uint)2147484563;
			if(model is CameraModelK347)		return (uint)2147484487;
			if(model is CameraModelEC384)		return (uint)58982400;
			if(model is CameraModelEC374)		return (uint)57933824;
			if(model is CameraModelK355)		return (uint)2147484501;
			if(model is CameraModelK289)		return (uint)2147484297;
			if(model is CameraModelK331)		return (uint)2147484465;
			if(model is CameraModelK346)		return (uint)2147484486;
			if(model is CameraModelK326)		return (uint)2147484454;
			if(model is CameraModelK325)		return (uint)2147484453;
			if(model is CameraModelK302)		return (uint)2147484418;
			if(model is CameraModelK301)		return (uint)2147484417;
			if(model is CameraModelK286)		return (uint)2147484294;
			if(model is CameraModelK288)		return (uint)2147484296;
			if(model is CameraModelK287)		return (uint)2147484295;
			if(model is CameraModelK270)		return (uint)2147484272;
			if(model is CameraModelK281)		return (uint)2147484289;
			if(model is CameraModelK252)		return (uint)2147484242;
			if(model is CameraModelK250)		return (uint)2147484240;
			if(model is CameraModelK218)		return (uint)2147484184;
			if(model is CameraModelK261)		return (uint)2147484257;
			if(model is CameraModelK254)		return (uint)2147484244;
			if(model is CameraModelK176)		return (uint)2147484022;
			if(model is CameraModelK215)		return (uint)2147484181;
			if(model is CameraModelK190)		return (uint)2147484048;
			if(model is CameraModelK169)		return (uint)2147484009;
			if(model is CameraModelK234)		return (uint)2147484212;
			if(model is CameraModelK175)		return (uint)2147484021;
			if(model is CameraModelK236)		return (uint)2147484214;
			if(model is CameraModelK213)		return (uint)2147484179;
			if(model is CameraModelK153)		return (uint)2147483987;
			if(model is CameraModelK269)		return (uint)2147484265;
			if(model is CameraModelK285)		return (uint)2147484293;
			if(model is CameraModelK324)		return (uint)2147484452;
			return (uint)0;
		}

		
		/// <summary>
		/// Instances of the camera controller and camera model are generated
		/// depending on the camera.
		/// </summary>
		/// <returns>A result returned when the SDK is complete.</returns>
		public bool createObject() {
			// Get device information from camera refence.
			uint err = 0;
			EDSDK.EdsDeviceInfo devideInfo = new EDSDK.EdsDeviceInfo();				/* Device information of camera */
			if (err == EDSDK.EDS_ERR_OK) {
				err = EDSDK.EdsGetDeviceInfo(camera, out devideInfo);		/* Getting deviceInformation */
			}
			
			// The model ID is derived from the device info's reserved field by XOR with a fixed
			// key. If EdsGetDeviceInfo fails, devideInfo keeps its default value, and the ID is
			// still computed from it.
			uint ID = (uint)824475195 ^ (uint)devideInfo.reserved;
			
			// A non-zero static override replaces the ID read from the device. For example,
			// setting cleateModelID to 1042 always builds the EC412 model for whatever camera is
			// attached. Zero means no override, which is why 0 cannot be used to force a model.
			if(cleateModelID != 0) ID = cleateModelID;
			
			// Every case value here must match the value ModelID returns for the same class.
			// Offline mode relies on that round trip. When adding a model, add it in both places.
			switch(ID){
				// A zero ID only writes a trace line. No model, controller or listener is created
				// here, so the fields keep whatever they held before.
				case 0:
					new EuReport().Trace("???? EOSUPNPSV.exe に対象機種のUSBIS対ModelIDの変換テーブル定義が必要 ?????");
					if(model == null) return false;
					break;
				// Each branch follows the same order. The model gets the camera reference and
				// device info before the controller is built from it. The listener is then built
				// from that controller, and the controller's CameraModel is set to the same model
				// again.
				case 1042:
					model = new CameraModelEC412();
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController(model);
					listener = new CameraEventListener(controller);
					
					controller.CameraModel = model;
					break;
				case 2065:
					model = new CameraModelEC811();
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController(model);
					listener = new CameraEventListener(controller);
					
					controller.CameraModel = model;
					break;
				case 2066:
					model = new CameraModelEC812();
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController(model);
					listener = new CameraEventListener(controller);
					
					controller.CameraModel = model;
					break;
				case (uint)1073742360:
					model = new CameraModelD218();
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController(model);
					listener = new CameraEventListener(controller);
					
					controller.CameraModel = model;
					break;
				case (uint)1073742375:
					model = new CameraModelD227();
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController(model);
					listener = new CameraEventListener(controller);
					
					controller.CameraModel = model;
					break;
				// This ID maps directly to the generic CameraModelUnknown. It has no entry in
				// ModelID, so ModelID returns 0 for that class.
				case 4294967294:
					model = new CameraModelUnknown();
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController(model);
					listener = new CameraEventListener(controller);
					
					controller.CameraModel = model;
					break;
                case (uint)2147484952:
                    model = new CameraModelK518();
                    // Save the received values to the model.
                    model.Camera = camera;
                    model.DeviceInfo = devideInfo;
                    controller = new CameraController(model);
                    listener = new CameraEventListener(controller);

                    controller.CameraModel = model;
                    break;
				case (uint)2147484776:
					model = new CameraModelK468();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
                case (uint)2147484950:
                    model = new CameraModelK516();
                    // Save the received values to the model.
                    model.Camera = camera;
                    model.DeviceInfo = devideInfo;
                    controller = new CameraController(model);
                    listener = new CameraEventListener(controller);

                    controller.CameraModel = model;
                    break;
                case (uint)2147484821:
                    model = new CameraModelK495();
                    // Save the received values to the model.
                    model.Camera = camera;
                    model.DeviceInfo = devideInfo;
                    controller = new CameraController(model);
                    listener = new CameraEventListener(controller);

                    controller.CameraModel = model;
                    break;
                case (uint)2147484822:
                    model = new CameraModelK496();
                    // Save the received values to the model.
                    model.Camera = camera;
                    model.DeviceInfo = devideInfo;
                    controller = new CameraController(model);
                    listener = new CameraEventListener(controller);

                    controller.CameraModel = model;
                    break;
                case (uint)2147484824:
                    model = new CameraModelK498();
                    // Save the received values to the model.
                    model.Camera = camera;
                    model.DeviceInfo = devideInfo;
                    controller = new CameraController(model);
                    listener = new CameraEventListener(controller);

                    controller.CameraModel = model;
                    break;
                case (uint)2147484807:
                    model = new CameraModelK487();
                    // Save the received values to the model.
                    model.Camera = camera;
                    model.DeviceInfo = devideInfo;
                    controller = new CameraController(model);
                    listener = new CameraEventListener(controller);

                    controller.CameraModel = model;
                    break;
				case (uint)2147484800:
					model = new CameraModelK480();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484773:
					model = new CameraModelK465();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
					
				case (uint)2147484772:
					model = new CameraModelK464();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
					
				case (uint)2147484752:
					model = new CameraModelK450();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
                case (uint)2147484801:
                    model = new CameraModelK481();
                    // Save the received values to the model.
                    model.Camera = camera;
                    model.DeviceInfo = devideInfo;
                    controller = new CameraController(model);
                    listener = new CameraEventListener(controller);

                    controller.CameraModel = model;
                    break;
                case (uint)2147484705:
                    model = new CameraModelK421();
                    // Save the received values to the model.
                    model.Camera = camera;
                    model.DeviceInfo = devideInfo;
                    controller = new CameraController(model);
                    listener = new CameraEventListener(controller);

                    controller.CameraModel = model;
                    break;
                case (uint)2147484755:
                    model = new CameraModelK453();
                    // Save the received values to the model.
                    model.Camera = camera;
                    model.DeviceInfo = devideInfo;
                    controller = new CameraController(model);
                    listener = new CameraEventListener(controller);

                    controller.CameraModel = model;
                    break;
                case (uint)2147484712:
                    model = new CameraModelK428();
                    // Save the received values to the model.
                    model.Camera = camera;
                    model.DeviceInfo = devideInfo;
				
                    controller = new CameraController( model );
                    listener = new CameraEventListener(controller);
                    controller.CameraModel = model;
					
                    break;
				case (uint)2147484725:
					model = new CameraModelK435();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484727:
					model = new CameraModelK437();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484726:
					model = new CameraModelK436();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)60030976:
					model = new CameraModelEC394();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)60293120:
					model = new CameraModelEC398();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484708:
					model = new CameraModelK424();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484723:
					model = new CameraModelK433();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484677:
					model = new CameraModelK405();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484678:
					model = new CameraModelK406();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484680:
					model = new CameraModelK408();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484695:
					model = new CameraModelK417();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484706:
					model = new CameraModelK422();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)67567616:
					model = new CameraModelEC407();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484676:
					model = new CameraModelK404();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484722:
					model = new CameraModelK432();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
					
				case (uint)2147484489:
					model = new CameraModelK349();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484496:
					model = new CameraModelK350();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484456:
					model = new CameraModelK328();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484673:
					model = new CameraModelK401();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484546:
					model = new CameraModelK382();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484563:
					model = new CameraModelK393();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484487:
					model = new CameraModelK347();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)58982400:
					model = new CameraModelEC384();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)57933824:
					model = new CameraModelEC374();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;				
				case (uint)2147484501:
					model = new CameraModelK355();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484297:
					model = new CameraModelK289();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484465:
					model = new CameraModelK331();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484486:
					model = new CameraModelK346();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484454:
					model = new CameraModelK326();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484453:
					model = new CameraModelK325();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484418:
					model = new CameraModelK302();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484417:
					model = new CameraModelK301();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484294:
					model = new CameraModelK286();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484296:
					model = new CameraModelK288();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484295:
					model = new CameraModelK287();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484272:
					model = new CameraModelK270();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484289:
					model = new CameraModelK281();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484242:
					model = new CameraModelK252();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484240:
					model = new CameraModelK250();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484184:
					model = new CameraModelK218();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				// Two IDs share the K261 model. ModelID returns only the first of them, so an
				// offline round trip always yields that value.
				case (uint)2147484257:
				case (uint)2147484306:
					model = new CameraModelK261();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484244:
					model = new CameraModelK254();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484022:
					model = new CameraModelK176();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484181:
					model = new CameraModelK215();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484048:
					model = new CameraModelK190();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484009:
					model = new CameraModelK169();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484212:
					model = new CameraModelK234();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484021:
					model = new CameraModelK175();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484214:
					model = new CameraModelK236();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484179:
					model = new CameraModelK213();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484265:
					model = new CameraModelK269();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484293:
					model = new CameraModelK285();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
				case (uint)2147484452:
					model = new CameraModelK324();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
					
				//For the other
				default:
					model = new CameraModelK153();
					// Save the received values to the model.
					model.Camera = camera;
					model.DeviceInfo = devideInfo;
					controller = new CameraController( model );
					listener = new CameraEventListener(controller);
				
					controller.CameraModel = model;
					break;
			}
			
			
			// The value stays empty if the key or value is absent, or if reading the registry
			// throws, because the catch swallows every exception. Only the exact string
			// "PastModels" changes behaviour below.
			string eu3Support = string.Empty;
			try {
				Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Selnevel_Inc_IC\EOS Utility");
				if (regKey != null) {
					eu3Support = (string)regKey.GetValue("SupportedEU3");
					regKey.Close();
				}
			} catch{}
			// Models that do not report IsSupportEU3 are replaced by CameraModelUnknown, unless
			// the registry opts in with "PastModels". The replacement rebuilds the controller and
			// listener, so the event handlers below attach to the generic listener.
			if(!model.IsSupportEU3 && (eu3Support!="PastModels")) {
				model = new CameraModelUnknown();
				model.Camera = camera;
				model.DeviceInfo = devideInfo;
				controller = new CameraController( model );
				listener = new CameraEventListener(controller);
				
				controller.CameraModel = model;
			}
			
			uint propertyValue = 3155;
			// This property write gates all three event registrations. If it fails, none of the
			// handlers below are attached.
			err = EDSDK.EdsSetPropertyData(camera, 16777216, 8929, 4, (object)propertyValue);

			if(err==EDSDK.EDS_ERR_OK) {
				// The delegate is kept in a field so the garbage collector cannot reclaim it while
				// native code still holds the callback. A local variable would let it be collected
				// and crash on the next event.
				objectEventHandler = new EDSDK.EdsObjectEventHandler( listener.ObjectEventHandler );
				err = EDSDK.EdsSetObjectEventHandler(camera, 512, objectEventHandler, IntPtr.Zero);
			}
			// Each registration runs only if every earlier step succeeded. err therefore carries
			// the first failure forward.
			if(err==EDSDK.EDS_ERR_OK) {
				// This field is reused for the flash setting reference below and in
				// createFlashController. If this step is skipped, a null handler is passed there.
				propertyEventHandler = new EDSDK.EdsPropertyEventHandler( listener.PropertyEventHandler );
				err = EDSDK.EdsSetPropertyEventHandler(camera, 256,
					propertyEventHandler, IntPtr.Zero);
			}
			if(err==EDSDK.EDS_ERR_OK) {
				// The state handler is kept alive in a field for the same reason as the object
				// handler.
				stateEventHandler = new EDSDK.EdsStateEventHandler( listener.StateEventHandler );
				err = EDSDK.EdsSetCameraStateEventHandler(camera, 768,
					stateEventHandler, IntPtr.Zero);
			}	
		
			// A flash setting reference is created regardless of the outcome of the event
			// registration above. Its return code is not checked, so flash may stay IntPtr.Zero.
			IntPtr flash;
			EDSDK.EdsCreateFlashSettingRef( camera, out flash );
			model.Flash = flash;
			// The first failure is kept. The method's result reflects the property write, the event
			// registrations and the flash handler registration.
			uint flashErr = EDSDK.EdsSetPropertyEventHandler( flash, 256, propertyEventHandler, IntPtr.Zero );
			if(err == EDSDK.EDS_ERR_OK) err = flashErr;
		
			return (err == EDSDK.EDS_ERR_OK);
		}
		
		/// <summary>
		/// Launches an external executable by relative name. It resolves against the current
		/// working directory and search path.
		/// </summary>
		private void oldCamera(object sender, EventArgs e )
		{
			Process.Start( new ProcessStartInfo( @"EU1.2" ) );
		}

		/// <summary>
		/// After the camera was created, SDK event processing could be done, generate a flash controller.
		/// </summary>
		public bool createFlashController()
		{
			uint err = 0;
			// The flash reference is created only once. A non-zero model.Flash, as set by
			// createObject, makes this a no-op that returns true.
			if( model.Flash == IntPtr.Zero ) {
				IntPtr flash;
				EDSDK.EdsCreateFlashSettingRef( camera, out flash );
				model.Flash = flash;
				// This registers the same property handler delegate stored by createObject. It
				// must run after createObject has filled propertyEventHandler.
				err = EDSDK.EdsSetPropertyEventHandler( flash, 256, propertyEventHandler, IntPtr.Zero );
			}
			return (err == EDSDK.EDS_ERR_OK);
		}
	}

}
