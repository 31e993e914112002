/*
 * A mesh effect that widens letter gaps by shifting each glyph quad right by textSpacing times its
 * index in the text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextSpacing : BaseMeshEffect
{
    public float textSpacing = 1f;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive()||vh.currentVertCount == 0)
        {
            return;
        }
        List<UIVertex> list = new List<UIVertex>();
        vh.GetUIVertexStream(list);

        UIVertex uiVertex;
        // The stream holds 6 vertices per quad (two triangles), while the helper stores 4, so
        // index/6 is the glyph number. Stream index 14 is glyph 2, shifted 2×textSpacing, and is
        // written to vertex 2×4+2=10. Stream slots 3 and 5 repeat vertices 2 and 0, and slot 4
        // maps to vertex 3. The loop starts at 6 so the first glyph stays in place.
        for (int index = 6; index < vh.currentIndexCount; ++index)
        {
            uiVertex = list[index];
            uiVertex.position += new Vector3(textSpacing * (index / 6), 0, 0);
            list[index] = uiVertex;
            if (index % 6 <= 2)
                vh.SetUIVertex(uiVertex, (index / 6 * 4) + (index % 6));
            if (index % 6 == 4)
                vh.SetUIVertex(uiVertex, (index / 6 * 4) + (index % 6) - 1);
        }
    }
}
