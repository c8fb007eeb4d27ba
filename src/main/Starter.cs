using System.Collections;
using kairo.unity.ui;

namespace main
{
	/// <summary>
	/// Creates the app-wide scripts at start-up, before the first form.
	/// </summary>
	public static class Starter
	{
		public static void CreateGlobalScript()
		{
			// The forms read SurfaceManager.view_ in Init, so the surfaces come first.
			surface.SurfaceManager.Setup();
			// The debug build draws its overlay over every form.
			if (kairo.common.cfg.Config.DEBUG)
			{
				form.FormManager.GetInstance().SetOverlayForm(new form.PrintForm());
			}
			// A failed record write frees the packs and tries again.
			kairo.unity.io.RecordStore.SetListener(new RecordStoreResume());
			// The service is initialised before the first layout, which asks it for the ad flag.
			system.KairoService.GetInstance().Init();
			IApplication.GetCurrentApp().StartCoroutine(ServiceScript());
		}

		/// <summary>
		/// The online service's frame script: starts it (login, then OnStart on its own thread) once
		/// boot has handed over to the next form, which also means the system save is loaded; then
		/// updates it every frame while a form is left (KairoService.Update reads form 0).
		/// </summary>
		private static IEnumerator ServiceScript()
		{
			form.FormManager fMgr = form.FormManager.GetInstance();
			AppData apdat = AppData.GetInstance();
			system.KairoService service = system.KairoService.GetInstance();
			while (fMgr.GetFormsNum() == 0 || fMgr.GetForm(0) == apdat.frmBoot_)
			{
				yield return null;
			}
			service.Start();
			while (true)
			{
				if (fMgr.GetFormsNum() > 0)
				{
					service.Update();
				}
				yield return null;
			}
		}
	}
}
