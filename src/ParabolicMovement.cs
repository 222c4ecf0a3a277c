/*
 * Moves its object along an arc from a start point to an end point over a set time, once Init has
 * been called.
 */
using UnityEngine;

public class ParabolicMovement : MonoBehaviour
{
    public float totalTime = 5.0f; // 总时间
    public float maxHeight = 20.0f; // 最大高度
    public Vector3 targetPoint;
    private Vector3 initialPosition;
    private float elapsedTime;
    private bool isUpdate;

    public void Init(Vector3 start, Vector3 endPoint, float duration, float height = 10f)
    {
        // Height follows sin(πt) times maxHeight on top of a straight line. With start (0,0,0),
        // end (10,0,0) and height 10, the halfway point (t = 0.5) sits at (5,10,0).
        initialPosition = start;
        targetPoint = endPoint;
        totalTime = duration;
        maxHeight = height;
        elapsedTime = 0;
        isUpdate = true;
    }

    // 在 Update 方法中更新物体的位置
    void Update()
    {
        if (!isUpdate)
        {
            return;
        }
        // With totalTime at 0 this branch never runs, so t is never divided by zero; once
        // totalTime is reached, the object is put on the target point and no longer moved.
        if (elapsedTime < totalTime)
        {
            // 计算当前时间占总时间的比例
            float t = elapsedTime / totalTime;

            // 获取线性插值的起点和终点
            Vector3 linearPoint = Vector3.Lerp(initialPosition, targetPoint, t);

            // 计算抛物线的高度变化量
            float heightDelta = Mathf.Sin(Mathf.PI * t) * maxHeight;

            // 将高度变化量叠加到线性插值的起点和终点上
            linearPoint.y += heightDelta;

            // 更新物体的位置
            transform.position = linearPoint;


            // 更新已经过去的时间
            elapsedTime += Time.deltaTime;
        }
        else
        {
            transform.position = targetPoint;
            isUpdate = false;
        }
    }

    private void OnDisable()
    {
        // Re-enabling the object does not resume the arc; Init must be called again.
        isUpdate = false;
    }
}
