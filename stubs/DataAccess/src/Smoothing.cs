// Stand-in for the smoothing maths of the outside core data access library (Agilent.MassSpectrometry.DataAnalysis):
// Gaussian, Savitzky-Golay and boxcar smoothing of chromatogram responses.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Smoothing of point lists.</summary>
    public interface IXYSmooth
    {
        /// <summary>Gaussian-weighted mean over functionWidth points; gaussianWidth is the full width at
        /// half height of the Gaussian, in points.</summary>
        void GaussianSmooth(float[] y, int functionWidth, double gaussianWidth, out float[] smoothed);

        /// <summary>Savitzky-Golay smoothing: a least-squares polynomial of the given order fitted over
        /// functionWidth points around each point. filterOption 0 only (no pre-filter).</summary>
        void SGSmooth(double[] x, float[] y, int functionWidth, int order, int filterOption, out float[] smoothed);

        /// <summary>Moving mean over functionWidth points.</summary>
        void BoxcarSmooth(float[] y, int functionWidth, out float[] smoothed);
    }

    public class XYSmooth : IXYSmooth
    {
        public void GaussianSmooth(float[] y, int functionWidth, double gaussianWidth, out float[] smoothed)
        {
            int half = HalfWidth(functionWidth);
            double sigma = gaussianWidth / (2.0 * Math.Sqrt(2.0 * Math.Log(2.0)));
            double[] weights = new double[half + 1];
            for (int k = 0; k <= half; k++)
            {
                weights[k] = Math.Exp(-0.5 * (k / sigma) * (k / sigma));
            }
            smoothed = new float[y.Length];
            for (int i = 0; i < y.Length; i++)
            {
                double sum = 0.0;
                double weightSum = 0.0;
                for (int k = -half; k <= half; k++)
                {
                    int j = i + k;
                    if (j >= 0 && j < y.Length)
                    {
                        double w = weights[Math.Abs(k)];
                        sum += w * y[j];
                        weightSum += w;
                    }
                }
                smoothed[i] = (float)(sum / weightSum);
            }
        }

        public void SGSmooth(double[] x, float[] y, int functionWidth, int order, int filterOption, out float[] smoothed)
        {
            if (filterOption != 0)
            {
                throw new NotSupportedException("Only filter option 0 (no pre-filter) is supported.");
            }
            int half = HalfWidth(functionWidth);
            smoothed = new float[y.Length];
            for (int i = 0; i < y.Length; i++)
            {
                // Near the ends the window shrinks to the points available on both sides.
                int h = Math.Min(half, Math.Min(i, y.Length - 1 - i));
                double[] weights = SGWeights(h, Math.Min(order, 2 * h));
                double sum = 0.0;
                for (int k = -h; k <= h; k++)
                {
                    sum += weights[k + h] * y[i + k];
                }
                smoothed[i] = (float)sum;
            }
        }

        public void BoxcarSmooth(float[] y, int functionWidth, out float[] smoothed)
        {
            int half = HalfWidth(functionWidth);
            smoothed = new float[y.Length];
            for (int i = 0; i < y.Length; i++)
            {
                int from = Math.Max(0, i - half);
                int to = Math.Min(y.Length - 1, i + half);
                double sum = 0.0;
                for (int j = from; j <= to; j++)
                {
                    sum += y[j];
                }
                smoothed[i] = (float)(sum / (to - from + 1));
            }
        }

        private static int HalfWidth(int functionWidth)
        {
            if (functionWidth <= 0)
            {
                throw new ArgumentOutOfRangeException("functionWidth");
            }
            return functionWidth / 2;
        }

        /// <summary>
        /// Weights giving the value at the centre of a least-squares polynomial of the given degree
        /// fitted to the 2*half+1 points -half..half: the first row of (AᵀA)⁻¹Aᵀ.
        /// </summary>
        private static double[] SGWeights(int half, int degree)
        {
            int n = degree + 1;
            double[,] normal = new double[n, n + 1];
            for (int r = 0; r < n; r++)
            {
                for (int c = 0; c < n; c++)
                {
                    double s = 0.0;
                    for (int k = -half; k <= half; k++)
                    {
                        s += Math.Pow(k, r + c);
                    }
                    normal[r, c] = s;
                }
                normal[r, n] = (r == 0) ? 1.0 : 0.0;
            }
            // Gauss-Jordan elimination with partial pivoting: solves (AᵀA) z = e0.
            for (int col = 0; col < n; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < n; r++)
                {
                    if (Math.Abs(normal[r, col]) > Math.Abs(normal[pivot, col]))
                    {
                        pivot = r;
                    }
                }
                for (int c = 0; c <= n; c++)
                {
                    double t = normal[col, c];
                    normal[col, c] = normal[pivot, c];
                    normal[pivot, c] = t;
                }
                for (int r = 0; r < n; r++)
                {
                    if (r != col)
                    {
                        double f = normal[r, col] / normal[col, col];
                        for (int c = col; c <= n; c++)
                        {
                            normal[r, c] -= f * normal[col, c];
                        }
                    }
                }
            }
            double[] weights = new double[2 * half + 1];
            for (int k = -half; k <= half; k++)
            {
                double w = 0.0;
                for (int j = 0; j < n; j++)
                {
                    w += normal[j, n] / normal[j, j] * Math.Pow(k, j);
                }
                weights[k + half] = w;
            }
            return weights;
        }
    }

    /// <summary>Maths on chromatograms and spectra.</summary>
    public interface IObjectMath2D
    {
        /// <summary>Smooths the chromatogram's responses in place.</summary>
        void Smooth(IChromatogram chromatogram, IPSetSmoothing parameters);
    }

    public class ObjMath2D : IObjectMath2D
    {
        public void Smooth(IChromatogram chromatogram, IPSetSmoothing parameters)
        {
            if (chromatogram.Count == 0)
            {
                return;
            }
            IXYSmooth smoother = new XYSmooth();
            float[] y = chromatogram.YArray;
            float[] smoothed;
            switch (parameters.SmoothingFunction)
            {
                case SmoothingFunctionType.Gaussian:
                    smoother.GaussianSmooth(y, parameters.FunctionWidth, parameters.GaussianWidth, out smoothed);
                    break;
                case SmoothingFunctionType.SG:
                    smoother.SGSmooth(chromatogram.XArray, y, parameters.FunctionWidth, 3, 0, out smoothed);
                    break;
                case SmoothingFunctionType.SG5:
                    smoother.SGSmooth(chromatogram.XArray, y, parameters.FunctionWidth, 5, 0, out smoothed);
                    break;
                default:
                    smoother.BoxcarSmooth(y, parameters.FunctionWidth, out smoothed);
                    break;
            }
            Array.Copy(smoothed, y, y.Length);
        }
    }
}
