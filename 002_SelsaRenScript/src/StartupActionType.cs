namespace SelsaRen.Script
{
	/// <summary>
	/// ShowWizard is 0 and LastOpenedProject is 1. None is set explicitly to -1, so it stays
	/// outside the range of the implicit values.
	/// </summary>
	public enum StartupActionType
	{
		ShowWizard,
		LastOpenedProject,
		None = -1,
		// File > New: the wizard.
		NewProject = ShowWizard,
	}
}
