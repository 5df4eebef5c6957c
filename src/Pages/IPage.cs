/*
 * Page contract: validation, focus, visibility, and whether Next is enabled.
 */
namespace AppGenerator.Pages {
	public interface IPage {
		bool ValidatePage ();
		void SetFocus ();

		bool Visible { get; set; }

		bool NextEnabled { get; }
	}
}
