/*
 * Declares a predictor that reports expected next-frame position and Euler-angle changes as
 * Bounds.
 */
using UnityEngine;

namespace FastShadowReceiver
{
    public interface ITransformPredictor
    {
        Bounds PredictNextFramePositionChanges();
        Bounds PredictNextFrameEulerAngleChanges();
    }
}
