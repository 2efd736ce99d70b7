/*
 * Holds a raster as a two-dimensional byte grid indexed by column then row, built either from an
 * existing array or from a bitmap handled in horizontal bands. GetBmp8 renders the grid back to an
 * 8-bit indexed bitmap by copying rows into the locked pixel buffer in parallel bands, then
 * installs a palette where each byte value is a colour index. Only indices 0 to 22 and 128 to 150
 * carry colours, the second range being brighter copies of the first; every other index is black.
 * Pixel counters kept alongside the grid become areas in GetProcessedField, which divides them by
 * the square of a scale factor.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading.Tasks;

namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class Matrix
    {
        /// <summary>
        /// Pixel values indexed [x, y], so dimension 0 is the width; createBmp8 writes each value
        /// unchanged into the 8-bit bitmap, where it acts as a palette index.
        /// </summary>
        public                                                          byte[,]             Bytes;

        public                                                          int                 Width;

        public  int     Height;

        /// <summary>
        /// Pixel counts that GetProcessedField divides by the squared scale factor to get areas;
        /// OverCntrMax is passed through unscaled.
        /// </summary>
        public                                                          int                 TotalCntr;
        public                                                          int                 ComplCntr;
        public                                                          int                 OverCntr;
        public                                                          int                 OverCntrMax;



        /// <summary>
        /// Wraps the given array without copying it, so later changes through either reference are
        /// shared; a [3, 5] array gives Width 3 and Height 5.
        /// </summary>
        public                                                          Matrix              ( byte[,]        matrixBytes                          )
        {
            Bytes                                                       = matrixBytes;

            Width                                                       = Bytes.GetLength ( 0               );
            Height                                                      = Bytes.GetLength ( 1               );

            // Counters start at zero here and in the bitmap constructor.
            TotalCntr                                                   = ComplCntr = OverCntr = OverCntrMax = 0;


            var                 degreeOfParallelism                     = Environment.ProcessorCount;

            Parallel.For        ( 0,                    degreeOfParallelism,
                    iThread        =>
                        {
                        }   );

        }

        /// <summary>
        /// Создает матрицу из растра
        /// </summary>
        public                                Matrix              ( Bitmap            bmp16                               )
        {
            Width                                                       = bmp16.Width;

            const                                   int                 nThreads            = 24;

            Height                                                      = bmp16.Height;

            // Allocated zero-filled with the bitmap's size before any band is converted.
            Bytes                                                       = new byte[Width, Height];

            TotalCntr                                                   = ComplCntr = OverCntr = OverCntrMax = 0;

            for                                ( int                                           iTh = 0; iTh < nThreads; iTh ++ )
            {
                // Integer division splits the rows into 24 contiguous bands whose ends meet
                // exactly: with Height 100, band 0 covers rows 0 to 3 and band 23 rows 95 to 99;
                // when Height is below 24 some bands have zero height.
                var                                 curThreadY                              = iTh       * Height / nThreads;
                var                                 nextThreadY                             = (iTh + 1) * Height / nThreads;
                var                                 curThreadRect                           = new Rectangle ( 0,    curThreadY,
                                                                                                              Width,  nextThreadY - curThreadY       );

                // Bands are handed over one after another in this loop, each as a full-width
                // rectangle.
                convertBmp16ForThread                               ( bmp16,   curThreadRect                                    );
            }

            // The bitmap is disposed here, so the caller must not use it after constructing the
            // Matrix; clearing the parameter affects only this local.
            bmp16.Dispose();
            bmp16                                                       = null;
            // A full collection, a wait for finalizers, then a second collection reclaims objects
            // released by those finalizers before the constructor returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Создает bmp8 из матрицы
        /// </summary>
        public                              Bitmap              GetBmp8            (                                                    )
        {
            // Returns null when the bitmap or its buffer cannot be allocated; otherwise the caller
            // owns the result and must dispose it.
            return                                                      createBmp8();
        }

        private                             Bitmap              createBmp8         (                                                    )
        {
            Bitmap              bmpOutput;

            int                 bytesLen;

            BitmapData          bmpData;
            IntPtr              ptrData;

            var                 rect                                    = new Rectangle     ( 0,    0,  Width,  Height                  );

            // Bitmap creation can throw, for example for a zero size or a very large one; that
            // case yields null instead of an exception.
            try  {
                   bmpOutput                                            = new Bitmap        ( Width,      Height,   PixelFormat.Format8bppIndexed   );            }
            catch(Exception)  {
                               return                                   null;                                                           }

            // Locks the whole image; the allocation-failure path below unlocks and disposes it
            // before returning null.
            bmpData                                                     = bmpOutput.LockBits( rect,     ImageLockMode.WriteOnly,
                                                                                              bmpOutput.PixelFormat                 );

            int                 stride                                  = bmpData.Stride;

            ptrData                                                     = bmpData.Scan0;

            // Rows are stride bytes apart, padded to a 4-byte multiple, so Width 10 gives stride
            // 12 and, with Height 3, a 36-byte buffer; Abs keeps the size positive.
            bytesLen                                                    = Math.Abs             ( stride )     *   Height;

            byte[]              mZero;

            try   {
                      mZero                                             = new byte[bytesLen];                                           }
            catch(Exception)      {
                                          bmpOutput.UnlockBits          ( bmpData                                                   );

                                          bmpOutput.Dispose             (                                                           );

                                          bmpOutput                     = null;

                                  return                                null;                                                                 }

            // Copying the current pixel memory in first means the padding bytes past Width in each
            // row are written back unchanged.
            System.Runtime.InteropServices.
            Marshal.Copy          ( ptrData,                  mZero,  0,  bytesLen                                        );

            int                 degreeOfParallelism                     = Environment.ProcessorCount;

            // Each iteration owns a contiguous band of rows, e.g. Height 100 on 8 processors gives
            // rows 0 to 11, 12 to 24 and so on, so no two iterations write the same buffer index.
            Parallel.For        ( 0,                                    degreeOfParallelism,
                                            iThread             =>
                                                {
                                                    int                 curThreadY          = iThread * Height / degreeOfParallelism;
                                                    int                 nextThreadY         = (iThread + 1) * Height / degreeOfParallelism;
                                                    for                                    (int  y = curThreadY; y < nextThreadY; y ++)
                                                    {
                                                        // With stride 12, pixel (5, 2) lands at index 2 * 12
                                                        // + 5 = 29.
                                                        for            ( int                                       x = 0; x < Width;   x ++  )
                                                            mZero[y * stride + x]                                       = Bytes[x, y];
                                                    }
                                                }                                           );

            // Writes the filled buffer back into the locked bitmap memory before it is unlocked.
            System.Runtime.InteropServices.
            Marshal.Copy       ( mZero,                    0,  ptrData,    bytesLen                                    );

            bmpOutput.UnlockBits                                        ( bmpData                                                   );

            // The palette is fetched, edited and assigned back, since edits to a fetched palette's
            // entries reach the bitmap only when the palette is set again.
            bmpOutput.Palette                                           = Matrix.convertPallete(bmpOutput.Palette);

            return bmpOutput;
        }

        /// <summary>
        /// Fills all 256 entries of an 8-bit palette: two coloured ranges of 23 entries each, and
        /// black everywhere else.
        /// </summary>
        private static      ColorPalette        convertPallete    ( ColorPalette      pal                                 )
        {
            for(int  iTone = 0; iTone < 23; iTone ++)
            {
                Color oldColor = _colors[iTone];

                pal.Entries[iTone] = oldColor;

                // Index 128 + i gets _colors[i] brightened by 63 per channel, so (192, 0, 0) at
                // index 11 becomes (255, 63, 63) at 139; the largest base component, 192, plus 63
                // stays within 255.
                pal.Entries[128 + iTone] = Color.FromArgb(63 + oldColor.R, 
                                                          63 + oldColor.G, 
                                                          63 + oldColor.B);
            }

            // Indices 23 to 127 and 151 to 255 all map to black, so any byte outside the two
            // coloured ranges shows as black.
            for(int  iTone = 23; iTone < 128; iTone ++)
            {
                pal.Entries[iTone] = pal.Entries[128 + iTone] = _passColor;
            }

            return pal;
        }

        /// <summary>
        /// Twenty-three base colours: light grey, a bluish grey, then red shades running from pale
        /// red through pure red down to near black; convertPallete reads every entry through its
        /// bound of 23.
        /// </summary>
        private static      readonly            Color[]             _colors             = {
                                                                  Color.FromArgb(192, 192, 192), 
                                                                  Color.FromArgb(144, 144, 192), 
                                                                  Color.FromArgb(192, 144, 144), 
                                                                  Color.FromArgb(192, 128, 128), 
                                                                  Color.FromArgb(192, 112, 112), 
                                                                  Color.FromArgb(192, 96, 96), 
                                                                  Color.FromArgb(192, 80, 80), 
                                                                  Color.FromArgb(192, 64, 64), 
                                                                  Color.FromArgb(192, 48, 48), 
                                                                  Color.FromArgb(192, 32, 32),  
                                                                  Color.FromArgb( 192,  16,  16), 
                                                                  Color.FromArgb( 192,   0,   0),  
                                                                  Color.FromArgb( 176,   0,   0), 
                                                                  Color.FromArgb( 160,   0,   0), 
                                                                  Color.FromArgb( 144,   0,   0), 
                                                        Color.FromArgb( 128,   0,   0), 
                                                        Color.FromArgb( 112,   0,   0), 
                                                        Color.FromArgb(  96,   0,   0), 
                                                        Color.FromArgb(  80,   0,   0), 
                                                        Color.FromArgb(  64,   0,   0), 
                                                        Color.FromArgb(  48,   0,   0), 
                                                        Color.FromArgb(  32,   0,   0), 
                                                        Color.FromArgb(  16,   0,   0)        };

        /// <summary>
        /// Colour given to every palette index that has no base colour.
        /// </summary>
        private static      readonly            Color               _passColor                                      = Color.FromArgb(     0,      0,      0);



        /// <summary>
        /// Converts pixel counts to areas by dividing by scaleFactor squared: scaleFactor 2 gives
        /// meterFactor 0.25, so TotalCntr 400 becomes TotalSquare 100; a scaleFactor of zero makes
        /// the factor infinite.
        /// </summary>
        public                              ProcessedField              GetProcessedField
                                                                            ( double                  scaleFactor                          )
        {
            ProcessedField      processedField                          = new ProcessedField();

            double              meterFactor                             = 1d / (scaleFactor * scaleFactor);

            processedField.TotalSquare                                  = TotalCntr * meterFactor;
            processedField.ComplSquare                                  = ComplCntr * meterFactor;
            processedField.OverSquare                                   = OverCntr  * meterFactor;
            // The incomplete area is the remainder of total minus complete rather than a value
            // from its own counter.
            processedField.IncomplSquare                                = processedField.TotalSquare - processedField.ComplSquare;
   
            // Copied as a raw count, not scaled by meterFactor.
            processedField.OverCntrMax                                  = OverCntrMax;

            return processedField;
        }
    }
}
