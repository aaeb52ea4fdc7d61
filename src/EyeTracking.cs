/*
 * Each frame eases this object toward the mouse's world position, but never more than maxDistance
 * from where it started, so an eye follows the cursor within a fixed radius.
 */
using UnityEngine;
using DG.Tweening;

public class EyeTracking : MonoBehaviour
{ 
    //目玉を動かす
    //目玉を固定値からどれぐらいの距離から動かすか
    public UnityEngine.Camera main_Camera; 
    /// <summary>
    /// Start position; the reach limit is measured from here, not from the current position.
    /// </summary>
    Vector3 _origin;
    public bool isNack;


    // 目玉の速度
    public float speed = 5f;

    // 動かせる範囲
    public float maxDistance = 1f;

    void Start()
    {
        // この画像の初期位置を取得しておく
        _origin = transform.position;


    }

    void Update()
    {
        // マウスのワールド座標を取得
        Vector3 mousePos = main_Camera.ScreenPointToRay(Input.mousePosition).origin;

        // 差分座標を求める ( 注視点 - 原点 )
        Vector3 difference = mousePos - _origin;

        // 可動域内に収める
        difference = Vector3.ClampMagnitude(difference, maxDistance);

        // 元の位置から差分分移動させる
        transform.position = Vector3.Lerp(transform.position, _origin + difference, speed * Time.deltaTime);
    }
}
