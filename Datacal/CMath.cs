using System;

public class CMath
{
    /// <summary>
    /// Solves A.X = B in place: A is nDim by nDim in row-major order, and both A and B are
    /// overwritten. Returns -1 when a pivot column holds only zeros.
    /// </summary>
    private static int GaussJordan(double[] A, double[] X, double[] B, int nDim)
    {
        // solve A.X = B using Gauss-Jordan elimination
        int j,k;
        int i = 0;
        while(i < nDim)
        {
            // look for the biger pivot
            k = i;
            // Partial pivoting, taking the largest absolute value in column i at or below the
            // diagonal, limits rounding error.
            double maxpivot = A[k*nDim + i];
            int nLinePivot = k;
            while(k < nDim)
            {
                if(Math.Abs(maxpivot) < Math.Abs(A[k*nDim + i]))
                {
                    maxpivot = A[k*nDim + i];
                    nLinePivot = k;
                }
                k++;
            }
            // error no independant solution
            if(maxpivot == 0)
            {
                return -1;
            }
            // is pivot already on diag ?
            if(i != nLinePivot)
            {
                    // no change pivot and diag elements
                k = i;
                // Columns left of i are already zero in both rows, so the swap starts at column i.
                while(k < nDim)
                {
                    maxpivot = A[i*nDim + k];
                    A[i*nDim + k] = A[nLinePivot*nDim + k];
                    A[nLinePivot*nDim + k] = maxpivot;
                    k++;
                }
                maxpivot = B[i];
                B[i] = B[nLinePivot];
                B[nLinePivot] = maxpivot;
            }
            // normalize Diag element
            maxpivot = A[i*nDim + i];
            // B is scaled with the row so that the diagonal becomes 1.
            B[i] /= maxpivot;
            k = i;
            while(k < nDim)
            {
                A[i*nDim + k] /= maxpivot;
                k++;
            }

            // clear pivot column except diag
            for(j = 0;j < nDim;j++)
            {
                if(j != i)
                {
                    maxpivot = A[j*nDim + i];
                    B[j] -= B[i]*maxpivot;
                    k = i;
                    while(k < nDim)
                    {
                        A[j*nDim + k] -= A[i*nDim + k]* maxpivot;
                        k++;
                    }
                }
            }
            i++;
        }
        // copy result in X vector
        i=0;
        while(i < nDim)
        {
            X[i] = B[i];
            i++;
        }
        return 0;
    }
    // returns Coefficient of Poly polynomial with minimum moindre carre for X,Y  with nOrdre order
    public static int MoindreCarre(double[] Poly, double[] Y, double[] X, int nQtyPoints, int nOrdre)
    {
        // Normal equations of the fit. Poly[0] is the coefficient of x^nOrdre and Poly[nOrdre] the
        // constant term; at least nOrdre+1 distinct X values are needed, otherwise -1 is returned.
        double[] A = new double[(nOrdre+1)*(nOrdre+1)];
        double[] B = new double[nOrdre+1];
        double Val;

        // clear array
        for(int i = 0; i <= nOrdre; i++)
        {
            B[i] = 0;
            for(int col = 0;col <= nOrdre; col++)
            {
                A[i*(nOrdre+1)+col] = 0;
            }
        }
        int j;
        for(int k = 0;k < nQtyPoints; k++)
        {
            j = nOrdre;
            Val = 1.0;
            // build B vector and diag part of A matrix
            for(;j >= 0; j--)
            {
                // Val is x^(nOrdre-j), so B[j] sums y*x^(nOrdre-j).
                B[j] += Val * Y[k];
                for(int l = nOrdre, m = j; l >= j; l--,m++)
                {
                    // A[l][m] sums x^(2*nOrdre-l-m). With nOrdre=1 that gives A[1][1]=n,
                    // A[0][1]=A[1][0]=sum x and A[0][0]=sum x^2.
                    A[l*(nOrdre+1) + m] += Val;
                }
                Val *= X[k];
            }
            // build A matrix
            for(;j >= -nOrdre; j--)
            {
                for(int l = 0, m = nOrdre+j; l <= j+nOrdre; l++, m--)
                {
                    A[l*(nOrdre+1) + m] += Val;
                }
                Val *= X[k];
            }
        }

        return CMath.GaussJordan(A,Poly,B,nOrdre+1);
    }
}
