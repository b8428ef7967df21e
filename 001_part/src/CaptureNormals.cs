/*
 * After its camera renders, draws the camera normals texture across the whole screen with a hidden
 * shader built once and kept in mat.
 */
using UnityEngine;

public class CaptureNormals : MonoBehaviour {
	//Used for Motion Blur bug fix; FPH has it's own version of this script.	
    private Material mat;

    void OnPostRender () {
       // The material is created from shader source on the first render and reused afterwards.
       if (!mat) {
            mat = new Material(
               "Shader \"Hidden/SetAlpha\" {"+
               "SubShader {"+
               "    Pass {"+
               "        ZTest Always Cull Off ZWrite Off"+
               "        SetTexture [_CameraNormalsTexture] { combine texture }"+
               "    }"+
               "    }"+
               "}");
        }
        GL.PushMatrix();
        // Ortho space runs from 0 to 1 on both axes, so the four vertices below cover the full
        // viewport; PopMatrix afterwards restores the previous matrices.
        GL.LoadOrtho();
 
        for (var i = 0; i < mat.passCount; ++i) {
            mat.SetPass(i);
 
            GL.Begin(GL.QUADS);
 
            GL.TexCoord(new Vector3(0,0,0));
            GL.Vertex3(0,0, 0.1f);
           
            GL.TexCoord(new Vector3(1,0,0));
            GL.Vertex3(1,0,0.1f);
 
            GL.TexCoord(new Vector3(1,1,0));
            GL.Vertex3(1,1,0.1f);
 
            GL.TexCoord(new Vector3(0,1,0));
            GL.Vertex3(0,1,0.1f);
           
            GL.End();
        }
 
        GL.PopMatrix();
    }
}
