/*
 * Swaps a mesh to a transparent material while a countdown timer stays high enough, then restores
 * the original material and removes itself. Setup must run first to cache the renderer and both
 * materials.
 */
using UnityEngine;

public class Transparent : MonoBehaviour
{
    MeshRenderer m_meshRenderer;

    public Material originalMaterial;
    Material transparentMaterial;
    float timer;
    bool transparent;

    float timerMinTransparent = 0.3f;
    float timerMaxTransparent = 0.4f;

    public void Setup(float t, Material m)
    {
        m_meshRenderer = GetComponent<MeshRenderer>();
        if(m_meshRenderer == null)
        {
            Destroy(this);
            return;
        }
        timer = t;
        originalMaterial = m_meshRenderer.material;
        transparentMaterial = m;
    }

    public void IncreaseTimer(float t)
    {
        // Additions stop once timer reaches 0.4, though a single addition can still carry it past
        // that value.
        if(timer >= timerMaxTransparent)
        {
            return;
        }
        timer += t;
    }

    void Update ()
    {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            Remove();
            return;
        }

        // The swap happens only once timer is at least 0.3; below that the original material
        // stays.
        if (timer >= timerMinTransparent && !transparent)
        {
            m_meshRenderer.material = transparentMaterial;
            transparent = true;
        }
	
	}

    void Remove()
    {
        m_meshRenderer.material = originalMaterial;
        Destroy(this);
    }
}
