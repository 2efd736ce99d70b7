using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AutoGRAPHShell.ServerFacades;
using AutoGRAPHShell.UI.Controls;
using AGInterfaces;
using AGInterfaces.Actions;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Serializing.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        public DeviceDataHandlerGrpComOptPrmsPropsSheet()
        {
            str_InvalidGroupNameError = StringResolver.DecodeString("", 63211); 

            str_SameGroupNameError = StringResolver.DecodeString("", 57542); 

            str_RenameParameterInfo = StringResolver.DecodeString("", 61601);

            str_CantPaste = StringResolver.DecodeString("", 59517); 

            str_bit = StringResolver.DecodeString("", 57637);
                
            StrGroupEditingToolTip = StringResolver.DecodeString("", 61942); 

            typeLookUpEditItems = new[] {
                new LookUpEditItem(DeviceParameterType.NUMBER, StringResolver.DecodeString("", 61913)), 
                new LookUpEditItem(DeviceParameterType.BOOL, StringResolver.DecodeString("", 63153)), 
                new LookUpEditItem(DeviceParameterType.ARRAY_OF_NUMBERS, StringResolver.DecodeString("", 58206)), 
                new LookUpEditItem(DeviceParameterType.LIST, StringResolver.DecodeString("", 61712)), 
                new LookUpEditItem(DeviceParameterType.ARRAY_OF_STRINGS, StringResolver.DecodeString("", 60172)),  
                new LookUpEditItem(DeviceParameterType.STRING, StringResolver.DecodeString("", 61014)), 
            };

            listLookUpEditItems = new[] {
                new LookUpEditItem(DevPrmsType.TYPE_DIGITAL, StringResolver.DecodeString("", 60450)), 
                new LookUpEditItem(DevPrmsType.TYPE_ANALOG, StringResolver.DecodeString("", 60425)), 
                new LookUpEditItem(DevPrmsType.TYPE_CALCULATED, StringResolver.DecodeString("", 60522)) 
            };

            rowLookUpEditItems = new[] {
                new LookUpEditItem(ValueRow.Values, StringResolver.DecodeString("", 62901)), 
                new LookUpEditItem(ValueRow.Min, StringResolver.DecodeString("", 58542)), 
                new LookUpEditItem(ValueRow.Max, StringResolver.DecodeString("", 59855)), 
                new LookUpEditItem(ValueRow.Mean, StringResolver.DecodeString("", 59032)) 
            };

            totalLookUpEditItems = new[] {
                new LookUpEditItem(TotalValueType.None, StringResolver.DecodeString("", 62901)), 
                new LookUpEditItem(TotalValueType.Sum, StringResolver.DecodeString("", 57776)), 
                new LookUpEditItem(TotalValueType.Minv, StringResolver.DecodeString("", 61017)), 
                new LookUpEditItem(TotalValueType.Maxv, StringResolver.DecodeString("", 62879)), 
                new LookUpEditItem(TotalValueType.Average, StringResolver.DecodeString("", 61289)),  
                new LookUpEditItem(TotalValueType.Fed, StringResolver.DecodeString("", 59699)), 
                new LookUpEditItem(TotalValueType.Refueled, StringResolver.DecodeString("", 59020)) 
            };

            updateLookUpEditItems = new[] {
                new LookUpEditItem(PackageUpdate.None, StringResolver.DecodeString("", 62542)), 
                new LookUpEditItem(PackageUpdate.OnChange, StringResolver.DecodeString("", 57366)), 
                new LookUpEditItem(PackageUpdate.Periodically, StringResolver.DecodeString("", 63461)) 
            };

            alignmentLookUpEditItems = new[] {
                new LookUpEditItem(HAlignment.Default, StringResolver.DecodeString("", 62288)), 
                new LookUpEditItem(HAlignment.Near, StringResolver.DecodeString("", 61276)), 
                new LookUpEditItem(HAlignment.Center, StringResolver.DecodeString("", 60465)), 
                new LookUpEditItem(HAlignment.Far, StringResolver.DecodeString("", 59689))  
            };

            str_InvalidValue = StringResolver.DecodeString("", 62193); 

            kindLookUpEditItems = 
                new[] {
                          new LookUpEditItem(
                            DeviceParameterKind.NUMBER, 
                            StringResolver.DecodeString("", 62505) + Environment.NewLine + 
                            StringResolver.DecodeString("", 60784)), 
                          new LookUpEditItem(
                            DeviceParameterKind.INTEGER,
                            StringResolver.DecodeString("", 61121) + Environment.NewLine + 
                            StringResolver.DecodeString("", 60784)), 
                          new LookUpEditItem(
                            DeviceParameterKind.NUMERIC, 
                            StringResolver.DecodeString("", 59909) + Environment.NewLine + 
                            StringResolver.DecodeString("", 60784)),
                          new LookUpEditItem(
                            DeviceParameterKind.DATETIME, 
                            StringResolver.DecodeString("", 58923) + Environment.NewLine + 
                            StringResolver.DecodeString("", 57394)),
                          new LookUpEditItem(
                            DeviceParameterKind.BOOL,
                            StringResolver.DecodeString("", 62201) + Environment.NewLine + 
                            StringResolver.DecodeString("", 61736)), 
                          new LookUpEditItem(
                            DeviceParameterKind.DURATION, 
                            StringResolver.DecodeString("", 59774) + Environment.NewLine + 
                            StringResolver.DecodeString("", 57394)), 
                          new LookUpEditItem(
                            DeviceParameterKind.TEXT,
                            StringResolver.DecodeString("", 58855) + Environment.NewLine + 
                            StringResolver.DecodeString("", 61736)) 
                      };

            proportionLookUpEditItems = new[] {
                new LookUpEditItem(false, StringResolver.DecodeString("", 57887)), 
                new LookUpEditItem(true, StringResolver.DecodeString("", 58631)) 
            };

            statusDefinedLookUpEditItems = new[] {
                new LookUpEditItem(StatusesDefinedType.NEVER, StringResolver.DecodeString("", 62776)), 
                new LookUpEditItem(StatusesDefinedType.ONCE, StringResolver.DecodeString("", 58551)), 
                new LookUpEditItem(StatusesDefinedType.TILL_FAIL, StringResolver.DecodeString("", 63460)), 
                new LookUpEditItem(StatusesDefinedType.TILL_SUCCESS, StringResolver.DecodeString("", 58218)), 
                new LookUpEditItem(StatusesDefinedType.TILL_INIT_IDENT_ALARM, StringResolver.DecodeString("", 59253)), 
                new LookUpEditItem(StatusesDefinedType.TILL_INIT_IDENT, StringResolver.DecodeString("", 58901)), 
                new LookUpEditItem(StatusesDefinedType.AFTER_PRELIMINARY_IDENT, StringResolver.DecodeString("", 57651)), 
                new LookUpEditItem(StatusesDefinedType.ON_PRELIMINARY_IDENT, StringResolver.DecodeString("", 60663)), 
                new LookUpEditItem(StatusesDefinedType.ON_FINAL_IDENT, StringResolver.DecodeString("", 62263)), 
                new LookUpEditItem(StatusesDefinedType.ON_ALARM, StringResolver.DecodeString("", 57945)), 
                new LookUpEditItem(StatusesDefinedType.AFTER_ALARM, StringResolver.DecodeString("", 59258))
            };

            str_ChangeTypeQuestion =
                StringResolver.DecodeString("", 57759) + Environment.NewLine + 
                StringResolver.DecodeString("", 63059);

            arr_ParametersHeaders = new[] {
                                           StringResolver.DecodeString("", 59714), 
                                           StringResolver.DecodeString("", 58117), 
                                           StringResolver.DecodeString("", 58398), 
                                           StringResolver.DecodeString("", 63683), 
                                           StringResolver.DecodeString("", 61812) 
                                       };

            addGridControlArray = new[] {
                                            new PrmTotalAddInfo(StringResolver.DecodeString("", 61693), false, null, ValueRow.Min), 
                                            new PrmTotalAddInfo(StringResolver.DecodeString("", 61845), false, false, ValueRow.Mean), 
                                            new PrmTotalAddInfo(StringResolver.DecodeString("", 61518), false, null, ValueRow.Max) 
                                        };
            stickingAfterSwitchSignLookUpEditItems = new LookUpEditItem[] {
                new LookUpEditItem(TimeShiftType.Zero, StringResolver.DecodeString("", 58230)), 
                new LookUpEditItem(TimeShiftType.ForwardShift, StringResolver.DecodeString("", 61156)) 
            };
            detectionTypeLookUpEditItems = new LookUpEditItem[] {
                new LookUpEditItem(ChangesDetectionType.Simple, StringResolver.DecodeString("", 57674)), 
                new LookUpEditItem(ChangesDetectionType.Forward, StringResolver.DecodeString("", 61704)), 
                new LookUpEditItem(ChangesDetectionType.Backward, StringResolver.DecodeString("", 58757))
            };
            tolerantBackChangeSignForRaisingLookUpEditItems = new LookUpEditItem[] {
                new LookUpEditItem(TolerantBackChangeType.Full, StringResolver.DecodeString("", 59838)), 
                new LookUpEditItem(TolerantBackChangeType.OnlyBetweenNeighborsOfTheSameType, StringResolver.DecodeString("", 61142)),
            };
            tolerantBackChangeSignForLoweringLookUpEditItems = new LookUpEditItem[] {
                new LookUpEditItem(TolerantBackChangeType.Full, StringResolver.DecodeString("", 60024)), 
                new LookUpEditItem(TolerantBackChangeType.OnlyBetweenNeighborsOfTheSameType, StringResolver.DecodeString("", 59690)),
            };
            imagePositionLookUpEditItems = new LookUpEditItem[] {
                new LookUpEditItem(ImagePosition.NO_IMAGE, StringResolver.DecodeString("", 62901)), 
                new LookUpEditItem(ImagePosition.TOP, StringResolver.DecodeString("", 58609)), 
                new LookUpEditItem(ImagePosition.BOTTOM, StringResolver.DecodeString("", 60740)), 
                new LookUpEditItem(ImagePosition.LEFT, StringResolver.DecodeString("", 60722)),  
                new LookUpEditItem(ImagePosition.RIGHT, StringResolver.DecodeString("", 59740))
            };
            imageAlignmentLookUpEditItems = new LookUpEditItem[] {
                new LookUpEditItem(Alignment2D.AUTO, StringResolver.DecodeString("", 62002)),
                new LookUpEditItem(Alignment2D.TOP, StringResolver.DecodeString("", 58542)), 
                new LookUpEditItem(Alignment2D.BOTTOM, StringResolver.DecodeString("", 58156)), 
                new LookUpEditItem(Alignment2D.BOTTOM_LEFT, StringResolver.DecodeString("", 61276)), 
                new LookUpEditItem(Alignment2D.BOTTOM_RIGHT, StringResolver.DecodeString("", 60465)), 
                new LookUpEditItem(Alignment2D.TOP_LEFT, StringResolver.DecodeString("", 59689)), 
                new LookUpEditItem(Alignment2D.TOP_RIGHT, StringResolver.DecodeString("", 59779)), 
                new LookUpEditItem(Alignment2D.LEFT, StringResolver.DecodeString("", 59816)), 
                new LookUpEditItem(Alignment2D.RIGHT, StringResolver.DecodeString("", 59815))
            };
            operatorLookUpEditItems = new LookUpEditItem[] {
                new LookUpEditItem(Operator.Equal, StringResolver.DecodeString("", 60491)),
                new LookUpEditItem(Operator.Difference, StringResolver.DecodeString("", 59141)),
                new LookUpEditItem(Operator.Greater, StringResolver.DecodeString("", 58810)),
                new LookUpEditItem(Operator.GreaterOrEqual, StringResolver.DecodeString("", 58276)),
                new LookUpEditItem(Operator.Less, StringResolver.DecodeString("", 63687)),
                new LookUpEditItem(Operator.LessOrEqual, StringResolver.DecodeString("", 59031))
            };
            returnTypeParamNames = new Dictionary<ReturnType, string[]>()
            {
                {
                    ReturnType.TYPE_REAL, new[] {
                        StringResolver.DecodeString("", 57359), 
                        StringResolver.DecodeString("", 57778), 
                        StringResolver.DecodeString("", 62408), 
                        StringResolver.DecodeString("", 59706), 
                        StringResolver.DecodeString("", 60356), 
                        StringResolver.DecodeString("", 63246) } 
                }, 
                { 
                    ReturnType.TYPE_BCD, defaultFormats 
                }, 
                { 
                    ReturnType.TYPE_LOGIC, defaultFormats 
                }, 
                {
                    ReturnType.TYPE_LOGIC4RAM, defaultFormats
                }, 
                {
                    ReturnType.TYPE_STR, new[] {
                        StringResolver.DecodeString("", 58868), 
                        StringResolver.DecodeString("", 57359), 
                        StringResolver.DecodeString("", 61567), 
                        StringResolver.DecodeString("", 60993), 
                        StringResolver.DecodeString("", 63515), 
                        StringResolver.DecodeString("", 57577), 
                        StringResolver.DecodeString("", 61685), 
                        StringResolver.DecodeString("", 61501), 
                        StringResolver.DecodeString("", 59592), 
                        StringResolver.DecodeString("", 58166), 
                        StringResolver.DecodeString("", 63157)} 
                },
                {
                    ReturnType.TYPE_LATLON, new[] {
                        StringResolver.DecodeString("", 58385), 
                        StringResolver.DecodeString("", 61078), 
                        StringResolver.DecodeString("", 61798), 
                        StringResolver.DecodeString("", 58121)} 
                },
                {
                    ReturnType.TYPE_LIST, new[] {
                        StringResolver.DecodeString("", 58868), 
                        StringResolver.DecodeString("", 61301), 
                        StringResolver.DecodeString("", 62963), 
                        StringResolver.DecodeString("", 59541), 
                        StringResolver.DecodeString("", 58182), 
                        StringResolver.DecodeString("", 61408) } 
                }, 
                { 
                    ReturnType.TYPE_IMAGE, new[] { StringResolver.DecodeString("", 57359) } 
                }, 
                { 
                    ReturnType.TYPE_SHADOW, new[] { StringResolver.DecodeString("", 57359) } 
                }, 
                { 
                    ReturnType.TYPE_RECT, new[] { StringResolver.DecodeString("", 57359) } 
                },       
                { 
                    ReturnType.TYPE_SHAPE, new[] { StringResolver.DecodeString("", 57359) } 
                },
                {
                    ReturnType.TYPE_VECTOR_OF_SHAPES, new[] { StringResolver.DecodeString("", 57359), StringResolver.DecodeString("", 59093) }
                },
                {
                    ReturnType.TYPE_GIS, new[] { StringResolver.DecodeString("", 57359), StringResolver.DecodeString("", 63641), StringResolver.DecodeString("", 58421) }
                },
            }; 
            primaryImages = new AGInterfaces.Extenders.ImageCollection(false) { ImageSize = new Size(32, 32) }; 
 
            alignmentImages = new AGInterfaces.Extenders.ImageCollection(false) { ImageSize = new Size(16, 16) }; 
 
            spareImages = new AGInterfaces.Extenders.ImageCollection { ImageSize = new Size(32, 16) }; 
 
            defaultRepositoryItem = new RepositoryItem(); 

            InitializeComponent();
            if (DesignMode)
            {
                return;
            }

            Extenders.fillHatchStyles(
                spareImages, 
                mapIconRepository);
        }
    }
}
