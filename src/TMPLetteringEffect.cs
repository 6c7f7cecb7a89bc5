/*
 * Fades in the visible characters of a TextMeshProUGUI at random times. Start launches one
 * coroutine per visible character with a random delay of up to textAnimTime. Each coroutine hides
 * its character's four vertices, then ramps their alpha through alphaCurve over charAnimTime.
 * OnDestroy stops the coroutines that are still listed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TMPLetteringEffect : MonoBehaviour
{
    public float textAnimTime = 1f;
    public float charAnimTime = .15f;
    public AnimationCurve alphaCurve;

    TextMeshProUGUI m_textMeshPro;

    List<Coroutine> m_CoroutineList = new List<Coroutine>();

    void Start()
    {
        m_textMeshPro = GetComponent<TextMeshProUGUI>();
        m_textMeshPro.ForceMeshUpdate();

        if (m_textMeshPro.havePropertiesChanged)
            m_textMeshPro.ForceMeshUpdate();

        TMP_TextInfo textInfo = m_textMeshPro.textInfo;
        Mesh mesh = m_textMeshPro.mesh;

        var characters = textInfo.characterInfo;

        // Every character coroutine gets this same array, so each write keeps the others' alphas
        // when it is pushed back to the mesh.
        Color32[] newVertexColors = mesh.colors32;

        for (int i = 0; i < characters.Length; i++)
        {
            if (!characters[i].isVisible)
                continue;

            int vertexIndex = characters[i].vertexIndex;
            // Example: with charAnimTime 0.15, a character given offset 0.6 starts appearing at
            // 0.6s and reaches full alpha near 0.75s.
            m_CoroutineList.Add(StartCoroutine(AnimateCharacter(newVertexColors, vertexIndex, mesh, Random.Range(0f, textAnimTime))));
        }
    }

    public void OnDestroy()
    {
        foreach (Coroutine tmpCoroutine in m_CoroutineList)
        {
            if (tmpCoroutine != null)
            {
                StopCoroutine(tmpCoroutine);
            }
        }

    }

    IEnumerator AnimateCharacter(Color32[] verticesColor, int vertexIndex, Mesh textMesh, float timeOffset)
    {
        // The negative start keeps the alpha at zero until the offset has passed.
        float timeSpent = 0 - timeOffset;
        verticesColor[vertexIndex].a = 0;
        verticesColor[vertexIndex + 1].a = 0;
        verticesColor[vertexIndex + 2].a = 0;
        verticesColor[vertexIndex + 3].a = 0;
        textMesh.colors32 = verticesColor;
        m_textMeshPro.canvasRenderer.SetMesh(textMesh);
        while (timeSpent < charAnimTime)
        {
            timeSpent += Time.deltaTime;
            if (timeSpent > 0)
            {
                // If the text changed, this rebuilds the mesh and switches to its fresh color
                // array, which this coroutine then writes from that point on.
                if (m_textMeshPro.havePropertiesChanged)
                {
                    m_textMeshPro.ForceMeshUpdate();
                    textMesh = m_textMeshPro.mesh;
                    verticesColor = textMesh.colors32;
                }

                float delta = timeSpent / charAnimTime;
                if (delta > 1)
                {
                    delta = 1;
                }

                byte alpha = (byte)Mathf.Lerp(0, 255, alphaCurve.Evaluate(delta));

                verticesColor[vertexIndex].a = alpha;
                verticesColor[vertexIndex + 1].a = alpha;
                verticesColor[vertexIndex + 2].a = alpha;
                verticesColor[vertexIndex + 3].a = alpha;

                textMesh.colors32 = verticesColor;

                m_textMeshPro.canvasRenderer.SetMesh(textMesh);

            }
            yield return null;
        }
    }
}
