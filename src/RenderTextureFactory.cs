/*
 * Keeps a queue of released render textures for reuse. GetRenderTexture takes one from the queue
 * or allocates a new 1440 by 2560 temporary texture; RecycleRenderTexture releases a texture and
 * queues it; RecycleAll returns every queued texture to Unity's temporary pool. Textures that are
 * still handed out are not tracked, so RecycleAll only affects those already recycled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 全局渲染纹理工厂（业务禁止直接调用）
/// </summary>
public class RenderTextureFactory : Singleton<RenderTextureFactory>
{
    /// <summary>
    /// 渲染纹理队列
    /// </summary>
    private Queue<RenderTexture> renderTextureQueue = new Queue<RenderTexture>();
    
    /// <summary>
    /// 获取一个渲染纹理
    /// </summary>
    /// <returns></returns>
    public RenderTexture GetRenderTexture()
    {
        // An empty queue means a fresh allocation; otherwise the oldest recycled texture is
        // reused.
        if(renderTextureQueue.Count <= 0)
            return CreatRenderTexture();
        return renderTextureQueue.Dequeue();
    }
    
    /// <summary>
    /// 回收一个渲染纹理
    /// </summary>
    /// <param name="renderTexture"></param>
    public void RecycleRenderTexture(RenderTexture renderTexture)
    {
        if(ObjectUtility.IsNull(renderTexture))
            return;
        // Release frees the GPU memory while the object stays in the queue; Unity recreates the
        // texture the next time it is used.
        renderTexture.Release();
        renderTexture.DiscardContents();
        renderTextureQueue.Enqueue(renderTexture);
    }

    /// <summary>
    /// 创建一个渲染纹路
    /// </summary>
    /// <returns></returns>
    private RenderTexture CreatRenderTexture()
    {
        // The size is fixed at 1440 by 2560 with a 24-bit depth buffer, regardless of the screen
        // it is used on.
        return RenderTexture.GetTemporary(1440, 2560, 24);
    }

    /// <summary>
    /// 全部回收
    /// </summary>
    public void RecycleAll()
    {
        var rList = renderTextureQueue.ToList();
        for (int i = rList.Count - 1; i >= 0; i--)
        {
            // ReleaseTemporary pairs with the GetTemporary allocation. The Clear that follows
            // drops the references so that a released texture is never dequeued again.
            RenderTexture.ReleaseTemporary(rList[i]);
        }
        renderTextureQueue.Clear();
    }
}
