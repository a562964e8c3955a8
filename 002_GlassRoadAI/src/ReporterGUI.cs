/*
 * Forwards every OnGUI call to the Reporter on the same GameObject, which is looked up once in
 * Awake.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour 
{
	private Reporter reporter;

	public ReporterGUI()
	{}

	void Awake()
	{
		this.reporter = this.gameObject.GetComponent<Reporter>();
	}

	void OnGUI()
	{
		reporter.OnGUIDraw();
	}
}
