/*
 * Maps a camera model ID to the strobo controller class that serves it.
 */
namespace BellaLin
{
	public class StroboFactory
	{
		public StroboFactory()
		{
		}

		/// <summary>
		/// Seven listed IDs get null, so callers must handle having no controller. Two IDs get V1,
		/// nine get V2, and any other ID, unknown ones included, gets V3.
		/// </summary>
		public StroboController CreateStroboController(uint modelID)
		{
			StroboController controller = null;
			switch (modelID) {
				case 2147484009:
				case 2147484022:
				case 2147484048:
				case 2147484181:
				case 2147484242:
				case 2147484244:
				case 2147484257:
					controller = null;
					break;
				case 2147484184:
				case 2147484289:
					controller = new StroboControllerV1();
					break;
				case 2147484240:
				case 2147484272:
				case 2147484294:
				case 2147484295:
				case 2147484296:
				case 2147484455:
				case 2147484676:
				case 2147484706:
				case 2147484722:
					controller = new StroboControllerV2();
					break;
				default:
					controller = new StroboControllerV3();
					break;
			}
			return controller;
		}
	}
}
