using UnityEngine;

/// <summary>
/// Example script showing how NGUI shaders adjust themselves based on the current quality level.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/Examples/Shader Quality")]
public class ShaderQuality : MonoBehaviour
{
	int mCurrent = 600;

	void Update ()
	{
		// Quality level 0 maps to LOD 100, level 2 to 300.
		int val = (QualitySettings.GetQualityLevel() + 1) * 100;

		// The global LOD is written only when the quality level changes.
		if (mCurrent != val)
		{
			mCurrent = val;
			Shader.globalMaximumLOD = mCurrent;
		}
	}
}
