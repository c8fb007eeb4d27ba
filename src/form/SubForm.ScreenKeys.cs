/*
 * Sends the keys of the current in-game screen to one handler per screen mode. Update2 reads the
 * shared GameForm.ModeForm value on every call, so input always goes to the handler for whichever
 * mode was set last.
 */
namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Keys of the in-game screens whose input Update1 does not handle.
		/// </summary>
		private void Update2()
		{
			// The switch matches exact values, so the order of the cases does not matter. A mode
			// with no case here gets no handler from Update2, so a new screen needs its own case.
			switch (GameForm.ModeForm)
			{
				case 0:
					UpdateDebugOpen();
					break;
				case 98:
					UpdateDebugHuman();
					break;
				case 99:
					UpdateDebug();
					break;
				case 33:
					UpdateSetup();
					break;
				case 26:
					UpdateNinki();
					break;
				case 34:
					UpdateScene();
					break;
				case 37:
					UpdateShinroList();
					break;
				case 38:
					UpdateParaKekka();
					break;
				case 46:
					UpdateLevelUp();
					break;
				case 30:
					UpdateZyugyo();
					break;
				case 31:
					UpdateKenkyuList();
					break;
				case 32:
					UpdateKenkyu();
					break;
				case 39:
					UpdateKadai();
					break;
				case 44:
					UpdateClass();
					break;
				case 52:
					UpdateItem();
					break;
				case 53:
					UpdateBukatu();
					break;
				case 54:
					UpdateItemUse();
					break;
				case 47:
					UpdateBuildInfo();
					break;
				case 100:
					UpdateNetRanking();
					break;
				case 12:
					UpdateList();
					break;
				case 28:
					UpdateHire();
					break;
				case 41:
					UpdateKako();
					break;
				case 42:
					UpdateSpot();
					break;
				case 49:
					UpdateDream();
					break;
				case 50:
					UpdateSenseiUp();
					break;
				case 55:
					UpdateSeifuku();
					break;
				case 10:
					UpdateSisterSeito();
					break;
				case 35:
					UpdateNews();
					break;
				case 40:
					UpdateSister();
					break;
				case 45:
					UpdateGyouzi();
					break;
				case 48:
					UpdateClearPoint();
					break;
				case 51:
					UpdatePan();
					break;
			}
		}
	}
}
