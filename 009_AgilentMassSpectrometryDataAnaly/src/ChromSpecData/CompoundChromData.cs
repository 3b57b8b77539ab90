/*
 * Plots one target compound's chromatogram series and supplies the plot with that compound's peaks
 * from the QuantitationDataSet Peak table, matched on the batch, sample and compound in the series
 * row id. Every peak lookup goes through GetPeakRows, which filters the table and sorts by
 * retention time. A peak index passed in by the plot callbacks is therefore a position in that
 * sorted list, and each lookup runs the query again. The primary hit peak named by the
 * TargetCompound row gets a text label, a status-based fill colour and the bounds reported by
 * HasPrimaryPeaks; other peaks get the alternate fill colour. In manual integration mode the
 * baseline end points found by FillPeak become two handle squares drawn by
 * ManualIntegrationHandleMarker; otherwise base regions parsed from the BaselineDraw string feed a
 * PeakBaseRegionsMarker. While the presentation context reports a running command, every query
 * reports no peaks.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ChromSpecData
{
    // This represents a compound chromatogram. It will display an IFXData 
    // whose values are (retention time, area counts). In addition to displaying
    // the X, Y data from the IFXData, this will also display peaks that are
    // found in the QuantitationDataSet.
    internal class CompoundChromData : FXDataSeries
    {
        /// <summary>
        /// Category text passed to Trace.WriteLineIf when a peak query or lookup fails.
        /// </summary>
        private const string CatError = "[ERROR] CompoundChromData";

        /// <summary>
        /// Owning control; source of the presentation state, display properties, x-axis unit and
        /// manual integration mode used by every callback.
        /// </summary>
        private QuantChromSpecControl m_control;

        /// <summary>
        /// Created on first use in manual integration mode and then reused, so each
        /// DisplayPeakMarker call overwrites the same instance's end points.
        /// </summary>
        private ManualIntegrationHandleMarker m_manualIntegrationMarker;

        /// <summary>
        /// Lazily created and reused like the handle marker; each call rewrites its regions,
        /// offset, colour and series before handing it back.
        /// </summary>
        private PeakBaseRegionsMarker m_baseRegionMarker;
        
        /// <summary>
        /// The row id must be a TargetCompoundRowId, because GetPeakRows casts RowId back to that
        /// type to build its filter.
        /// </summary>
        internal CompoundChromData(
            QuantChromSpecControl control,
            TargetCompoundRowId rowId,
            IFXData fxdata,
            System.Drawing.Color color
            )
            : base(rowId, fxdata, color)
        {
            m_control = control;
        }

        private bool IsCommandRunning
        {
            // Read on every access, so the answer follows the context's current state rather than
            // its state at construction.
            get
            {
                return m_control.DataNavigator.PresentationState.Context.IsCommandRunning;
            }
        }

        // returns all the peaks that should be displayed on the chromatogram for
        // this compound data.
        internal QuantitationDataSet.PeakRow[] GetPeakRows()
        {
            // While a command runs, the dataset is not queried at all and callers get an empty
            // array instead of possibly changing rows.
            if ( IsCommandRunning )
            {
                return new QuantitationDataSet.PeakRow[ 0 ];
            };

            PresentationState presentationState = m_control.DataNavigator.PresentationState;
            CultureInfo culture = CultureInfo.InvariantCulture;
            // Every part of the filter is formatted with the invariant culture, so the DataTable
            // expression parser always sees the same number syntax whatever the user's locale.
            TargetCompoundRowId rowId = (TargetCompoundRowId)RowId;
            try
            {
                // Filter is "BatchID=b AND SampleID=s AND CompoundID=c" with ascending
                // RetentionTime order; this ordering is what makes peak indexes stable between
                // calls while the data is unchanged.
                DataRow[] rows = presentationState.Context.QuantitationDataSet.Peak.Select(
                    string.Format(culture, "{0}={1} AND {2}={3} AND {4}={5}",
                        "BatchID", rowId.BatchId,
                        "SampleID", rowId.SampleId,
                        "CompoundID", rowId.CompoundId
                        ),
                    string.Format(culture, "{0} ASC", "RetentionTime")
                    );
                // The cast relies on the typed Peak table returning its rows as a PeakRow array.
                return (QuantitationDataSet.PeakRow[])rows;
            }
            catch (ArgumentException ex)
            {
                // The failure is traced and an empty array is returned, so the plot shows no peaks
                // rather than getting an exception.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                return new QuantitationDataSet.PeakRow[ 0 ];
            };
        }

        // returns the peak for index. This retrieves the
        // peaks only for this compound, ordered by retention time.
        private QuantitationDataSet.PeakRow GetPeakRow( int index )
        {
            if ( IsCommandRunning )
            {
                return null;
            };

            try
            {
                // The full query runs again on every lookup; a loop over n peaks therefore runs it
                // n times.
                QuantitationDataSet.PeakRow[] peakRows = GetPeakRows();
                // An index at or past the end falls through to null; a negative index throws
                // IndexOutOfRangeException, which is traced below and also yields null.
                if ( index < peakRows.Length )
                {
                    return peakRows[ index ];
                };
            }
            catch ( IndexOutOfRangeException ex )
            {
                Trace.WriteLineIf( ts.TraceError, ex, CatError );
            };
            return null;
        }

        // returns the number of peaks in the PeakDataTable for this compound.
        internal override int PeakCount
        {
            get
            {
                // This check matches the one inside GetPeakRows, where the running state also
                // yields zero.
                if ( IsCommandRunning )
                {
                    return 0;
                };
                QuantitationDataSet.PeakRow[] peakRows = GetPeakRows();
                return peakRows.Length;
            }
        }

        // returns the retention time and the area count for the peak at index.
        internal override void GetPeak(
            int index,
            out double x,
            out double y )
        {
            // A missing row, for example an out-of-range index or a running command, gives the
            // point (0, 0) instead of an error.
            QuantitationDataSet.PeakRow peakRow = GetPeakRow(index);
            if ( null == peakRow )
            {
                x = 0;
                y = 0;
                return;
            };
            // Only x comes from the peak row; y is taken from FXData at that retention time
            // through GetYFromX, so the marker sits on the plotted trace rather than at a stored
            // height.
            x = peakRow.RetentionTime;
            y = GetYFromX( FXData, x );
        }

        /// <summary>
        /// Builds a multi-line peak label, one line per requested field type in the given order,
        /// with format used as a composite format whose {0} is the column caption and {1} is the
        /// value.
        /// </summary>
        internal static void GeneratePeakLabel(
            StringBuilder builder,
            ChromatogramPeakLabelType[] types,
            string format,
            InstrumentType instrumentType,
            Nullable< double > area,
            string compoundName,
            Nullable< double > height,
            Nullable< double > retentionTime,
            Nullable<double> sampleConcentration,
            bool showLabelUnits,
            string concentrationUnit,
            string retentionTimeUnit,
            Nullable< bool> manualIntegrated )
        {
            // Numbers in labels use the current UI culture, unlike the invariant culture used for
            // the dataset filter.
            CultureInfo ci = System.Globalization.CultureInfo.CurrentUICulture;

            for ( int index = 0; index < types.Length; ++index )
            {
                // A type not handled by the switch leaves both strings null, so that line is
                // formatted with an empty caption and the " - " placeholder.
                string fieldName = null;
                string fieldVal = null;
                string numberFormat;
                switch ( types[ index ] )
                {
                    case ChromatogramPeakLabelType.Area:
                        {
                            // Captions come from the worktable column configuration for the
                            // instrument type, so the label wording matches the worktable headers.
                            fieldName = WorktableConfiguration.GetColumnCaption( SchemaConsts.RelationFkTargetCompoundPeak, "Area", instrumentType );
                            if ( area.HasValue )
                            {
                                // A null area keeps fieldVal null, which later becomes " - "
                                // instead of a number.
                                numberFormat = NumberFormats.GetColumnNumberFormat( instrumentType, SchemaConsts.PeakArea );
                                fieldVal = area.Value.ToString( numberFormat, ci );
                            };
                        };
                        break;
                    case ChromatogramPeakLabelType.CompoundName:
                        {
                            fieldName = WorktableConfiguration.GetColumnCaption( "FK_Batch_TargetCompound", "CompoundName", instrumentType );
                            // An empty compound name is treated like a missing one and shown as "
                            // - ".
                            fieldVal = compoundName;
                        };
                        break;
                    case ChromatogramPeakLabelType.Height:
                        {
                            fieldName = WorktableConfiguration.GetColumnCaption( SchemaConsts.RelationFkTargetCompoundPeak, "Height", instrumentType );
                            if ( height.HasValue )
                            {
                                numberFormat = NumberFormats.GetColumnNumberFormat( instrumentType, "Height" );
                                fieldVal = height.Value.ToString( numberFormat, ci );
                            };
                        };
                        break;
                    case ChromatogramPeakLabelType.RetentionTime:
                        {
                            fieldName = WorktableConfiguration.GetColumnCaption( "FK_TargetCompound_Peak", "RetentionTime", instrumentType );
                            if ( retentionTime.HasValue )
                            {
                                numberFormat = NumberFormats.GetColumnNumberFormat( instrumentType, SchemaConsts.PeakRetentionTime );
                                fieldVal = retentionTime.Value.ToString( numberFormat, ci );
                                // The unit is appended only when units are switched on and a unit
                                // string exists; for example 2.5 with unit "min" becomes "2.5 min"
                                // if the column number format prints 2.5 that way.
                                if (showLabelUnits && !string.IsNullOrEmpty(retentionTimeUnit))
                                {
                                    fieldVal += " " + retentionTimeUnit;
                                }                                
                            };
                        };
                        break;
                    case ChromatogramPeakLabelType.SampleConcentration:
                        {
                            fieldName = WorktableConfiguration.GetColumnCaption( "FK_TargetCompound_Peak", "CalculatedConcentration", instrumentType );
                            if ( sampleConcentration.HasValue )
                            {
                                numberFormat = NumberFormats.GetColumnNumberFormat( instrumentType, SchemaConsts.PeakCalculatedConcentration );
                                fieldVal = ( (double)sampleConcentration.Value ).ToString( numberFormat, ci );
                                // Concentration units follow the same rule as retention time
                                // units.
                                if (showLabelUnits && !string.IsNullOrEmpty(concentrationUnit))
                                {
                                    fieldVal += " " + concentrationUnit;
                                }                                 
                            }
                        }
                        break;
                };

                // Display '-' string if any field is unavailable.
                if ( string.IsNullOrEmpty( fieldVal ) )
                {
                    fieldVal = " - ";
                }
                // Each field is formatted into its own buffer first, so a format that yields
                // nothing adds neither text nor an empty line.
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(
                    format,
                    fieldName, fieldVal
                    );

                // A line break goes in only between non-empty lines. For example, types
                // [CompoundName, Area] with format "{0}: {1}" and no area value give two lines,
                // the second ending in " - ".
                if ( 0 < sb.Length )
                {
                    if ( 0 < builder.Length )
                    {
                        builder.AppendLine();
                    }
                    builder.Append( sb.ToString() );
                };
            };

            // The star is inserted at position 0 of the whole builder, ahead of any text already
            // in it, and appears even when no field lines were produced.
            if (manualIntegrated.HasValue && manualIntegrated.Value)
            {
                builder.Insert(0, @"*");
            }
        }

        // displays the label for peak index
        internal override bool DisplayPeakLabel( int index, ref string label, ref Color color )
        {
            // Only a peak that exists, has a parent compound row and is that row's primary hit
            // gets a label; every other peak returns false.
            QuantitationDataSet.PeakRow peakRow = GetPeakRow( index );
            if ( null == peakRow )
            {
                return false;
            }
            QuantitationDataSet.TargetCompoundRow targetRow = peakRow.TargetCompoundRowParent;
            if ( null == targetRow )
            {
                return false;
            }

            if ( targetRow.IsPrimaryHitPeakIDNull() )
            {
                return false;
            }
            if ( targetRow.PrimaryHitPeakID != peakRow.PeakID )
            {
                return false;
            }            

            // A null list of label types turns labels off entirely.
            ChromatogramPeakLabelType[] types = m_control.Properties.ChromatogramPeakLabelTypes;
            if ( null == types )
            {
                return false;
            }
            InstrumentType instrumentType = m_control.DataNavigator.PresentationState.InstrumentType;
            double ? retentionTime = null;
            if ( ! peakRow.IsRetentionTimeNull() )
            {
                // The retention time is converted with PlotData.ConvertX so the label value is in
                // the same units as the x axis.
                retentionTime = PlotData.ConvertX( m_control, this, peakRow.RetentionTime );
            };
            string retentionTimeUnit = null;

			// retention time corresponds with x axis units
            switch( m_control.ChromatogramXUnit )
            {
                case DataUnit.Minute:
                    retentionTimeUnit = Resources.PeakLabel_RTUnit_Minites;
                    break;
                case DataUnit.Seconds:
                    retentionTimeUnit = Resources.PeakLabel_RTUnit_Seconds;
                    break;
                default:
                    break;
            }
            StringBuilder sb = new StringBuilder();
            // Each nullable column is passed as null when it is DB-null, so GeneratePeakLabel
            // prints " - " for it rather than throwing on the typed accessor.
            GeneratePeakLabel(
                sb,
                types,
                m_control.Properties.ChromatogramPeakLabelFormat,
                instrumentType,
                peakRow.IsAreaNull() ? null : new Nullable< double >( peakRow.Area ),
                targetRow.IsCompoundNameNull() ? null : targetRow.CompoundName,
                peakRow.IsHeightNull() ? null : new Nullable<double>( peakRow.Height ),
                retentionTime,
                peakRow.IsCalculatedConcentrationNull() ? null : new Nullable<double>( peakRow.CalculatedConcentration ),
                m_control.Properties.ChromatogramPeakLabelUnits,
                targetRow.IsConcentrationUnitsNull() ? null : targetRow.ConcentrationUnits,
                retentionTimeUnit,
                peakRow.IsManuallyIntegratedNull() ? null : new Nullable<bool>( peakRow.ManuallyIntegrated)
                );
            
            // A label is reported only when text was produced; it then takes the series line
            // colour.
            if ( 0 < sb.Length )
            {
                label = sb.ToString();
                color = LineColor;
                return true;
            };
            return false;
        }

        // checks if this peak corresponds to the PrimaryHitPeakID in the
        // TargetCompoundRow.
        internal override bool IsAlternativePeak(int index)
        {
            // A missing row counts as not alternative. Otherwise only the primary hit returns
            // false, so a compound with no primary hit id marks all its peaks as alternatives.
            QuantitationDataSet.PeakRow peakRow = GetPeakRow( index );
            if ( null == peakRow )
            {
                return false;
            };
            QuantitationDataSet.TargetCompoundRow targetRow = peakRow.TargetCompoundRowParent;
            if ( ! targetRow.IsPrimaryHitPeakIDNull() && ( peakRow.PeakID == targetRow.PrimaryHitPeakID ) )
            {
                return false;
            };
            return true;
        }

        internal override PeakId GetPeakId(int index)
        {
            // The id carries all four keys of the peak row, so it identifies the same peak as the
            // index did at the moment of the call.
            QuantitationDataSet.PeakRow peakRow = GetPeakRow( index );
            return new PeakId( peakRow.BatchID, peakRow.SampleID, peakRow.CompoundID, peakRow.PeakID );
        }

        // displays the filled peak at index for the specified peak id. This fills the peak
        // only if ChromSpecProperties.FillPeaks is true.
        internal override bool FillPeak(
              int peak
            , ref int startPlotIndex
            , ref int endPlotIndex
            , ref double startBaselineX
            , ref double startBaselineY
            , ref double endBaselineX
            , ref double endBaselineY
            , ref Color baselineColor
            , ref Color fillColor
            )
        {
            // Delegates to _FillPeak and turns index and data errors into a false result, so one
            // bad peak does not stop the rest of the plot from drawing.
            try
            {
                return _FillPeak(
                    peak,
                    ref startPlotIndex,
                    ref endPlotIndex,
                    ref startBaselineX,
                    ref startBaselineY,
                    ref endBaselineX,
                    ref endBaselineY,
                    ref baselineColor,
                    ref fillColor
                    );
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (DataException)
            {
            }
            // Reached only after one of the caught exceptions; the control is asked to repaint
            // before false is returned.
            m_control.Invalidate();
            return false;
        }

        /// <summary>
        /// Provides the baseline end points in raw data units, the plot indexes nearest to them and
        /// the baseline and fill colours for one peak; DisplayPeakMarker also uses it to get
        /// integration end points.
        /// </summary>
        private bool _FillPeak(
              int peak
            , ref int startPlotIndex
            , ref int endPlotIndex
            , ref double startBaselineX
            , ref double startBaselineY
            , ref double endBaselineX
            , ref double endBaselineY
            , ref Color baselineColor
            , ref Color fillColor
            )
        {
            ChromSpecProperties properties = m_control.Properties;
            // Outside manual integration mode there is nothing to draw when both fill and
            // baselines are off. In manual mode the end points are always computed, because the
            // integration handles need them.
            if ( ! m_control.ManualIntegrationMode )
            {
                if ( ! properties.FillPeaks && ! properties.ShowBaselines )
                {
                    return false;
                }
            };            
            QuantitationDataSet.PeakRow peakRow = GetPeakRow( peak );
            if ( null == peakRow )
            {
                return false;
            }
            
            // All four integration and baseline values are required; any DB-null one means no area
            // can be drawn.
            if ( peakRow.IsIntegrationStartTimeNull() || peakRow.IsBaselineStartNull() ||
                peakRow.IsIntegrationEndTimeNull() || peakRow.IsBaselineEndNull() )
            {
                return false;
            }

            // X values are the stored integration times and are not converted here;
            // DisplayPeakMarker applies ConvertX itself when it uses them.
            startBaselineX = peakRow.IntegrationStartTime;
            startBaselineY = peakRow.BaselineStart;
            endBaselineX = peakRow.IntegrationEndTime;
            endBaselineY = peakRow.BaselineEnd;

            if ( double.IsNaN( startBaselineX ) || double.IsNaN( startBaselineY ) ||
                double.IsNaN( endBaselineX ) || double.IsNaN( endBaselineY ) )
            {
                return false;
            }
            // FindIndex on FXData turns the two times into plot point indexes that bound the
            // filled region.
            startPlotIndex = FindIndex( FXData, startBaselineX );
            endPlotIndex = FindIndex( FXData, endBaselineX );

            ChromSpecProperties csp = m_control.Properties;
            // Hidden baselines are given a transparent colour rather than a false result, so the
            // fill can still be drawn alone.
            baselineColor = properties.ShowBaselines ? LineColor : Color.Transparent;
            fillColor = Color.Transparent;
            // With fill off, fillColor stays transparent but true is still returned, which happens
            // in manual mode.
            if ( properties.FillPeaks )
            {
                QuantitationDataSet.TargetCompoundRow targetRow = peakRow.TargetCompoundRowParent;
                // Only the primary hit gets a status colour; every other peak gets the alternate
                // colour, with the same transparency as alpha.
                if ( !targetRow.IsPrimaryHitPeakIDNull() && peakRow.PeakID == targetRow.PrimaryHitPeakID )
                {
                    // Manual integration overrides the quality metric when choosing the colour.
                    if ( ! peakRow.IsManuallyIntegratedNull() && peakRow.ManuallyIntegrated)
                    {
                        fillColor = Color.FromArgb(csp.FillPeaksTransparency, csp.PrimaryPeakManualIntegratedColor);
                    }
                    else
                    {
                        // A DB-null metric keeps Accepted; text that Enum.Parse cannot match to a
                        // PeakStatus name throws ArgumentException and is shown as Rejected.
                        PeakStatus integMetric = PeakStatus.Accepted;
                        try
                        {
                            if ( !peakRow.IsIntegrationQualityMetricNull() )
                            {
                                integMetric = (PeakStatus)Enum.Parse( typeof( PeakStatus ), peakRow.IntegrationQualityMetric );
                            };
                        }
                        catch ( ArgumentException )
                        {
                            integMetric = PeakStatus.Rejected;
                        };
                        switch ( integMetric )
                        {
                            case PeakStatus.Accepted:
                                fillColor = Color.FromArgb(csp.FillPeaksTransparency, csp.PrimaryPeakAcceptedFillColor);
                                break;
                            case PeakStatus.Inspect:
                                fillColor = Color.FromArgb(csp.FillPeaksTransparency, csp.PrimaryPeakInspectFillColor);
                                break;
                            case PeakStatus.Rejected:
                                fillColor = Color.FromArgb(csp.FillPeaksTransparency, csp.PrimaryPeakRejectedFillColor);
                                break;
                            // Any other PeakStatus value falls back to the accepted colour.
                            default:
                                fillColor = Color.FromArgb(csp.FillPeaksTransparency, csp.PrimaryPeakAcceptedFillColor);
                                break;
                        };
                    }
                }
                else
                {
                    fillColor = Color.FromArgb(csp.FillPeaksTransparency, csp.AlternatePeakFillColor);
                }
            }
            return true;
        }

        // draws the marker at index in a chromatogram
        internal override bool DisplayPeakMarker(
            PlotData plotdata,
            int series,
            int index,
            ref Marker marker )
        {
            // In manual integration mode the marker is the pair of integration handles; otherwise
            // it is the base-region display, and only one of the two can apply.
            if ( m_control.ManualIntegrationMode )
            {
                int startIndex = 0;
                int endIndex = 0;
                double integStartX = 0.0;
                double integStartY = 0.0;
                double integEndX = 0.0;
                double integEndY = 0.0;
                Color baselineColor = Color.Empty;
                Color fillColor = Color.Empty;
                if ( FillPeak(
                    index,
                    ref startIndex,
                    ref endIndex,
                    ref integStartX,
                    ref integStartY,
                    ref integEndX,
                    ref integEndY,
                    ref baselineColor,
                    ref fillColor
                    ) )
                {
                    if ( null == m_manualIntegrationMarker )
                    {
                        m_manualIntegrationMarker = new ManualIntegrationHandleMarker();
                    };
                    // Only X is converted to axis units; Y stays in the data's own units, matching
                    // how DisplayPeakLabel converts only retention time.
                    m_manualIntegrationMarker.StartX = PlotData.ConvertX( m_control, this, integStartX );
                    m_manualIntegrationMarker.StartY = integStartY;
                    m_manualIntegrationMarker.EndX = PlotData.ConvertX( m_control, this, integEndX );
                    m_manualIntegrationMarker.EndY = integEndY;
                    marker = m_manualIntegrationMarker;
                    return true;
                }
            }
            else
            {
                // Outside manual mode a marker is produced only when base regions are switched on;
                // otherwise the method falls through to false.
                if ( m_control.Properties.ShowBaseRegions )
                {
                    QuantitationDataSet.PeakRow peakRow = GetPeakRow( index );
                    if ( null == peakRow )
                    {
                        return false;
                    };

                    if ( peakRow.IsBaselineDrawNull() || peakRow.IsBaselineStandardDeviationNull() )
                    {
                        return false;
                    };
                    // BaselineDraw holds five comma-separated invariant-culture numbers: region 1
                    // start and end, region 2 start and end, then the baseline offset. For
                    // example, "0.5,0.8,1.9,2.2,120" gives regions 0.5 to 0.8 and 1.9 to 2.2 with
                    // offset 120.
                    string[] tokens = peakRow.BaselineDraw.Split( new char[] { ',' } );
                    if ( 5 != tokens.Length )
                    {
                        return false;
                    };
                    try
                    {
                        CultureInfo ci = CultureInfo.InvariantCulture;
                        if ( null == m_baseRegionMarker )
                        {
                            m_baseRegionMarker = new PeakBaseRegionsMarker();
                        };
                        double regionStart;
                        double regionEnd;
                        regionStart = double.Parse( tokens[ 0 ], ci );
                        regionEnd = double.Parse( tokens[ 1 ], ci );
                        // A negative start or end hides that region by nulling both ends; for
                        // example "-1,-1,1.9,2.2,120" keeps only region 2.
                        if ( 0.0 <= regionStart && 0.0 <= regionEnd )
                        {
                            m_baseRegionMarker.Base1Start = PlotData.ConvertX( m_control, this, regionStart );
                            m_baseRegionMarker.Base1End = PlotData.ConvertX( m_control, this, regionEnd );
                        }
                        else
                        {
                            m_baseRegionMarker.Base1Start = null;
                            m_baseRegionMarker.Base1End = null;
                        };
                        regionStart = double.Parse( tokens[ 2 ], ci );
                        regionEnd = double.Parse( tokens[ 3 ], ci );
                        if ( 0.0 <= regionStart && 0.0 <= regionEnd )
                        {
                            m_baseRegionMarker.Base2Start = PlotData.ConvertX( m_control, this, regionStart );
                            m_baseRegionMarker.Base2End = PlotData.ConvertX( m_control, this, regionEnd );
                        }
                        else
                        {
                            m_baseRegionMarker.Base2Start = null;
                            m_baseRegionMarker.Base2End = null;
                        };
                        // If parsing fails partway through, fields already written keep their new
                        // values, but false is returned, so the marker is not handed to the plot.
                        m_baseRegionMarker.BaselineOffset = double.Parse( tokens[ 4 ], ci );
                        m_baseRegionMarker.BaselineStandardDiviation = peakRow.BaselineStandardDeviation;
                        m_baseRegionMarker.DisplayBoxes = true;
                        m_baseRegionMarker.BoldTrace = false;
                        m_baseRegionMarker.BoldTraceWidth = 0f;
                        m_baseRegionMarker.Color = LineColor;
                        m_baseRegionMarker.PlotData = plotdata;
                        m_baseRegionMarker.Series = series;
                        marker = m_baseRegionMarker;
                        return true;
                    }
                    catch ( ArgumentException )
                    {
                    }
                    catch ( FormatException )
                    {
                    };
                };
            };
            return false;
        }

        /// <summary>
        /// True only when both rows exist, the peak is the compound's primary hit, and its
        /// integration times, baseline values and retention time are all non-null.
        /// </summary>
        private static bool CheckPrimaryPeak( QuantitationDataSet.PeakRow peakRow, QuantitationDataSet.TargetCompoundRow compoundRow )
        {
            if ( null == peakRow || null == compoundRow )
            {
                return false;
            };
            if (
                compoundRow.IsPrimaryHitPeakIDNull() ||
                compoundRow.PrimaryHitPeakID != peakRow.PeakID ||
                peakRow.IsIntegrationStartTimeNull() ||
                peakRow.IsBaselineStartNull() ||
                peakRow.IsIntegrationEndTimeNull() ||
                peakRow.IsBaselineEndNull() ||
                peakRow.IsRetentionTimeNull()
                )
            {
                return false;
            };
            return true;
        }

        /// <summary>
        /// Reports bounds for the first primary peak in retention-time order and returns true at
        /// once. If no peak qualifies, the ref values are left as passed in and false is returned.
        /// </summary>
        internal override bool HasPrimaryPeaks(
            ref double minX,
            ref double maxX,
            ref double minY,
            ref double maxY
            )
        {
            int peakCount = PeakCount;
            for ( int i = 0; i < peakCount; ++ i )
            {
                QuantitationDataSet.PeakRow peakRow = GetPeakRow( i );
                QuantitationDataSet.TargetCompoundRow targetCompoundRow =
                    ( null == peakRow ) ? null : peakRow.TargetCompoundRowParent;
                if ( CheckPrimaryPeak( peakRow, targetCompoundRow ) )
                {
                    // The caller's incoming values are overwritten, not widened. The box starts at
                    // the integration start point and then grows to take in the apex and the end
                    // point.
                    double x = peakRow.IntegrationStartTime;
                    double y = peakRow.BaselineStart;
                    minX = x;
                    maxX = x;
                    minY = y;
                    maxY = y;
                    x = peakRow.RetentionTime;
                    // The apex y is read from the trace at the retention time, as in GetPeak. For
                    // example, start (1.0, 100), apex (1.5, 900) and end (2.0, 120) give x 1.0 to
                    // 2.0 and y 100 to 900.
                    y = GetYFromX(FXData, x );
                    if ( minX > x )
                    {
                        minX = x;
                    };
                    if ( maxX < x )
                    {
                        maxX = x;
                    };
                    if ( minY > y )
                    {
                        minY = y;
                    };
                    if ( maxY < y )
                    {
                        maxY = y;
                    };

                    x = peakRow.IntegrationEndTime;
                    y = peakRow.BaselineEnd;
                    if ( minX > x )
                    {
                        minX = x;
                    };
                    if ( maxX < x )
                    {
                        maxX = x;
                    };
                    if ( minY > y )
                    {
                        minY = y;
                    };
                    if ( maxY < y )
                    {
                        maxY = y;
                    };
                    // Base regions widen the bounds only where DisplayPeakMarker would draw them,
                    // that is outside manual mode with base regions switched on.
                    if ( !m_control.ManualIntegrationMode )
                    {
                        if ( m_control.Properties.ShowBaseRegions )
                        {
                            if ( !peakRow.IsBaselineDrawNull() && !peakRow.IsBaselineStandardDeviationNull() )
                            {
                                try
                                {
                                    CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
                                    string[] tokens = peakRow.BaselineDraw.Split( new char[] { ',' } );
                                    // Any other count than five fields means no base regions, as in DisplayPeakMarker.
                                    if ( 5 != tokens.Length )
                                    {
                                        // True is still returned because the peak bounds are
                                        // already set; only the base-region widening is skipped.
                                        return true;
                                    };
                                    // Only the region 1 start can lower minX and only the region 2
                                    // end can raise maxX, and negative values are ignored as
                                    // hidden regions. Unlike the marker path, these times are not
                                    // passed through ConvertX.
                                    x = double.Parse( tokens[ 0 ], culture );
                                    if ( 0.0 <= x && minX > x )
                                    {
                                        minX = x;
                                    };
                                    x = double.Parse( tokens[ 3 ], culture );
                                    if ( 0.0 <= x && maxX < x )
                                    {
                                        maxX = x;
                                    };
                                    double baselineOffset = double.Parse( tokens[ 4 ], culture );
                                    double sigma = peakRow.BaselineStandardDeviation;
                                    // Only the lower y bound moves, down to offset minus one
                                    // standard deviation; for example offset 95 and sigma 5 give
                                    // minY 90. A parse failure keeps any changes made so far and
                                    // still returns true.
                                    if ( minY > ( baselineOffset - sigma ) )
                                    {
                                        minY = baselineOffset - sigma;
                                    }
                                }
                                catch ( ArgumentException )
                                {
                                }
                                catch ( FormatException )
                                {
                                }
                            }
                        }
                    };
                    return true;
                }
            };
            return false;
        }
    }

    /// <summary>
    /// Marker showing the two ends of a manually integrated baseline as filled squares; the
    /// coordinates can only be written, and are read back through MinX, MaxX and Draw.
    /// </summary>
    internal class ManualIntegrationHandleMarker : Marker
    {
        private double m_startX;
        private double m_startY;
        private double m_endX;
        private double m_endY;

        internal ManualIntegrationHandleMarker()
        {
            // Size is a half-width in pixels; Draw makes each square Size times DrawingWidth wide.
            Size = 4;
        }

        internal double StartX
        {
            set
            {
                m_startX = value;
            }
        }

        internal double StartY
        {
            set
            {
                m_startY = value;
            }
        }

        internal double EndX
        {
            set
            {
                m_endX = value;
            }
        }

        internal double EndY
        {
            set
            {
                m_endY = value;
            }
        }

        /// <summary>
        /// The x extent covers both handles whichever end has the larger x, so the plot can include
        /// both squares.
        /// </summary>
        public override double MaxX
        {
            get
            {
                return Math.Max( m_startX, m_endX );
            }
        }

        public override double MinX
        {
            get
            {
                return Math.Min( m_startX, m_endX );
            }
        }

        public override void Draw( PlotPane plotPane )
        {
            if ( null == plotPane )
            {
                return;
            };

            // A NaN coordinate cannot be mapped to a pixel, so nothing is drawn if any end point
            // is NaN.
            if ( double.IsNaN( m_startX ) || double.IsNaN( m_startY ) || double.IsNaN( m_endX ) || double.IsNaN( m_endY ) )
            {
                return;
            };

            const int DrawingWidth = 2;
            
            // The squares use the plot control's foreground colour, and the brush is disposed
            // after both are drawn.
            using ( Brush brush = new SolidBrush( plotPane.Pane.PlotControl.ForeColor ) )
            {
                int x = plotPane.DataToWindowX( m_startX );
                int y = plotPane.DataToWindowY( m_startY );
                // Each square is centred on the mapped point; with Size 4, a point at window (100,
                // 50) fills x 96 to 104 and y 46 to 54.
                plotPane.Graphics.FillRectangle(
                    brush,
                    x - Size,
                    y - Size,
                    Size * DrawingWidth,
                    Size * DrawingWidth
                    );
                x = plotPane.DataToWindowX( m_endX );
                y = plotPane.DataToWindowY( m_endY );
                plotPane.Graphics.FillRectangle(
                    brush,
                    x - Size,
                    y - Size,
                    Size * DrawingWidth,
                    Size * DrawingWidth
                    );
            };
        }
    }
}
