/*
 * Database access restriction choices with display names; Multi aliases Multiple, both zero and
 * thus default.
 */
using System;

namespace SelsaRen.Script.Enums
{
	public enum RestrictAccess
	{
		[CoreProject.DisplayName("Multiple")]
		Multiple,
		[CoreProject.DisplayName("Single")]
		Single,
		[CoreProject.DisplayName("Restricted")]
		Restricted,
		// Another name of Multiple.
		Multi = Multiple
	}
}
