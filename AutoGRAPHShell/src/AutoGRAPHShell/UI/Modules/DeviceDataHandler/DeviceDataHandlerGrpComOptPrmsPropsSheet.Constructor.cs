/*
 * Builds the localized display data for a device-parameter property sheet and then wires up its
 * designer-created controls. The constructor fills text fields and many LookUpEditItem arrays,
 * each pairing an enum, bool or other value with the Turkish text shown for it. It also builds a
 * dictionary of string arrays keyed by ReturnType and creates three image collections. Only after
 * all of this does it call InitializeComponent, and outside design mode it then fills the
 * hatch-style images into an icon combo edit.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
  public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
  {
    public DeviceDataHandlerGrpComOptPrmsPropsSheet()
    {
            // Message and tooltip texts are plain string fields assigned first, before any lookup
            // array or control exists, so nothing here depends on them being set in a later order.
            this.str_InvalidGroupNameError = "Kullanılmış bir isim vermeyin.";
            this.str_SameGroupNameError = "Aynı isme sahip bir grup zaten mevcut. Farklı bir isim seçiniz.";
            this.str_RenameParameterInfo = "Tam olarak anlamak için fareyi üzerine getirin.";
            this.str_CantPaste = "Bu parametre kopyalanamıyor!";
            this.str_bit = "bit";
            this.StrGroupEditingToolTip = "Bu grubun içindeki parametrelerin sırası parametreler grubundaki ile aynıdır. Parametrelerin sıralanmasını değiştirmek için, sol tarafta yer alan gruba ait parametrelerin olduğu parametreleri kullanın.";
      // Each LookUpEditItem pairs a value with its display text, and the array order is the order
      // the items are listed in. The bracketed size must equal the number of initializers or C#
      // refuses to compile, so adding or removing an item means changing the size too.
      this.typeLookUpEditItems = new LookUpEditItem[6]
      {
        new LookUpEditItem(DeviceParameterType.Integer, "Tamsayı"),
        new LookUpEditItem(DeviceParameterType.Float, "Ondalıklı Sayı"),
        new LookUpEditItem(DeviceParameterType.Bitmap, "Bit Haritası"),
        new LookUpEditItem(DeviceParameterType.String, "Dizin"),
        new LookUpEditItem(DeviceParameterType.Date, "Tarih"),
        new LookUpEditItem(DeviceParameterType.DateTime, "DateTime")
      };
      // The DevPrmsType values appear in this order: Normal, Status, Info.
      this.listLookUpEditItems = new LookUpEditItem[3]
      {
                new LookUpEditItem(DevPrmsType.Normal, "Normal"),
                new LookUpEditItem(DevPrmsType.Status, "Durum"),
                new LookUpEditItem(DevPrmsType.Info, "Bilgi")
      };
      // The four ValueRow values here are the same kind used by addGridControlArray further down.
      this.rowLookUpEditItems = new LookUpEditItem[4]
      {
        new LookUpEditItem(ValueRow.UpRow,     "Üst Satır"),
        new LookUpEditItem(ValueRow.MidRow,    "Orta Satır"),
        new LookUpEditItem(ValueRow.DownRow,   "Alt Satır"),
        new LookUpEditItem(ValueRow.TotalRow,  "Toplam SatırıValueRow")
      };
      // There are seven TotalValueType options, with Sum first and Last at the end.
      this.totalLookUpEditItems = new LookUpEditItem[7]
      {
        new LookUpEditItem(TotalValueType.Sum,     "Toplam"),
        new LookUpEditItem(TotalValueType.Avg,     "Ortalama"),
        new LookUpEditItem(TotalValueType.Min,     "Min"),
        new LookUpEditItem(TotalValueType.Max,     "Maks"),
        new LookUpEditItem(TotalValueType.Med,     "Ara Değer"),
        new LookUpEditItem(TotalValueType.First,   "İlk"),
        new LookUpEditItem(TotalValueType.Last,    "Son")
      };
      // Three PackageUpdate modes are listed, each shown with its own text.
      this.updateLookUpEditItems = new LookUpEditItem[3]
      {
        new LookUpEditItem(PackageUpdate.Add,   "Biriktir"),
        new LookUpEditItem(PackageUpdate.Same,  "Aynı"),
        new LookUpEditItem(PackageUpdate.New,   "Yeni")
      };
      // Default is listed last, after Near, Center and Far.
      this.alignmentLookUpEditItems = new LookUpEditItem[4]
      {
        new LookUpEditItem(HAlignment.Near,   "Sol"),
        new LookUpEditItem(HAlignment.Center, "Orta"),
        new LookUpEditItem(HAlignment.Far,    "Sağ"),
        new LookUpEditItem(HAlignment.Default, "Varsayılan")
      };
      // This invalid-value message sits between the lookup arrays but does not depend on any of
      // them.
      str_InvalidValue = "Geçersiz bir değer.";
      // Each text is two lines joined by Environment.NewLine, so the shown item spans two lines.
      // For example, Position shows "Konum" on the first line and "m" on the second.
      this.kindLookUpEditItems = new LookUpEditItem[7]
      {
        new LookUpEditItem(DeviceParameterKind.None,     "Genel" + Environment.NewLine + "Hiçbiri"),
        new LookUpEditItem(DeviceParameterKind.Force,    "Kuvvet" + Environment.NewLine + "Hiçbiri"),
        new LookUpEditItem(DeviceParameterKind.Stroke,   "Yol" + Environment.NewLine + "Hiçbiri"),
        new LookUpEditItem(DeviceParameterKind.Position, "Konum" + Environment.NewLine + "m" ),
        new LookUpEditItem(DeviceParameterKind.Time,     "Zaman" + Environment.NewLine + "s" ),
        new LookUpEditItem(DeviceParameterKind.Strain,   "Strain" + Environment.NewLine + "m" ),
        new LookUpEditItem(DeviceParameterKind.Load,     "Yük" + Environment.NewLine + "s" )
      };
      // The values are plain bools rather than an enum, with false listed first.
      this.proportionLookUpEditItems = new LookUpEditItem[2]
      {
        new LookUpEditItem(false, "Hayır"),
        new LookUpEditItem(true, "Evet")
      };
      // Eleven StatusesDefinedType entries are listed. Counter and Counter2 are distinct values,
      // each with its own text.
      this.statusDefinedLookUpEditItems = new LookUpEditItem[11]
      {
        new LookUpEditItem(StatusesDefinedType.Date,        "Tarih"),
        new LookUpEditItem(StatusesDefinedType.Duration,    "Süre"),
        new LookUpEditItem(StatusesDefinedType.NgDuration,  "NG Süresi"),
        new LookUpEditItem(StatusesDefinedType.Counter,     "Sayı"),
        new LookUpEditItem(StatusesDefinedType.StartValue,  "Başlangıç Değeri"),
        new LookUpEditItem(StatusesDefinedType.MaxValue,    "Maksimum Değeri"),
        new LookUpEditItem(StatusesDefinedType.InitializeZero,   "Sıfırla Her İkinide Bir"),
        new LookUpEditItem(StatusesDefinedType.AddPoint,    "Belirlenmiş olarak Ayından nokta"),
        new LookUpEditItem(StatusesDefinedType.NgFound,     "NG Bulundu"),
        new LookUpEditItem(StatusesDefinedType.Group,       "Grup Numarası"),
        new LookUpEditItem(StatusesDefinedType.Counter2,    "Sayaç")
      };
      // The question text is built from two lines joined with Environment.NewLine.
      str_ChangeTypeQuestion = "Bu parametreyi değiştirirseniz, tüm ayarlar silinir." + Environment.NewLine + "Bu işlemi yapmak istiyor musunuz?";
      // Five header texts are kept in this fixed order.
      this.arr_ParametersHeaders = new string[5]
      {
        "Parametre İsmi",
        "Tip",
        "Birim",
        "Parçalar",
        "Başlık"
      };
      // The third argument is a nullable bool. The first and third entries pass new bool?(), which
      // is null, while the second passes an explicit false. That distinguishes "no value" from
      // "false" for the Durumlar entry, which is also the only one tied to ValueRow.TotalRow.
      addGridControlArray = new PrmTotalAddInfo[3]
      {
        new PrmTotalAddInfo("Toplam", false, new bool?(), ValueRow.MidRow),
        new PrmTotalAddInfo("Durumlar" , false,  false, ValueRow.TotalRow),
        new PrmTotalAddInfo("Sınıfla", false, new bool?(), ValueRow.DownRow)
      };
      // These values come from the AutoGRAPHShell.Modules.DeviceDataHandler namespace, which is
      // named in full here.
      stickingAfterSwitchSignLookUpEditItems = new LookUpEditItem[2]
      {
        new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.TimeShiftType.Date,     "Sabit Tarih"),
        new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.TimeShiftType.Time,     "Sabit Zaman")
      };
      // None is the first of the three change-detection options.
      detectionTypeLookUpEditItems = new LookUpEditItem[3]
      {
        new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.ChangesDetectionType.None,           "Hiçbiri"),
        new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.ChangesDetectionType.ChangeWay,      "Yönü Değiştir"),
        new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.ChangesDetectionType.ChangeType,     "Türünü Değiştir")
      };
      // The raising and lowering lists hold the same two values but are separate array instances.
      // Changing one does not change the other.
      tolerantBackChangeSignForRaisingLookUpEditItems = new LookUpEditItem[2]
      {
        new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.TolerantBackChangeType.None,         "Hiçbiri"),
        new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.TolerantBackChangeType.LastValue,   "Son Veri")
      };
      // This is the lowering counterpart of the list above, with identical contents.
      tolerantBackChangeSignForLoweringLookUpEditItems = new LookUpEditItem[2]
      {
        new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.TolerantBackChangeType.None,        "Hiçbiri"),
        new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.TolerantBackChangeType.LastValue,  "Son Veri")
      };
      // ImagePosition.Hide is the value shown with the "Varsayılan" text.
      this.imagePositionLookUpEditItems = new LookUpEditItem[5]
      {
        new LookUpEditItem(ImagePosition.Hide,      "Varsayılan"),
        new LookUpEditItem(ImagePosition.Before,    "Önce"),
        new LookUpEditItem(ImagePosition.Behind,    "Sonra"),
        new LookUpEditItem(ImagePosition.Above,     "Üstünde"),
        new LookUpEditItem(ImagePosition.Below,     "Altında")
      };
      // There are nine Alignment2D choices with Default first. Only the values listed here can be
      // chosen through this list.
      imageAlignmentLookUpEditItems = new LookUpEditItem[9]
      {
        new LookUpEditItem(Alignment2D.Default,       "Varsayılan"),
        new LookUpEditItem(Alignment2D.TopLeft,       "Sol Üstte"),
        new LookUpEditItem(Alignment2D.TopRight,      "Üst Sağda"),
        new LookUpEditItem(Alignment2D.TopCenter,     "Üst Merkez"),
        new LookUpEditItem(Alignment2D.MiddleLeft,    "Orta Solda"),
        new LookUpEditItem(Alignment2D.MiddleRight,   "Orta Sağda"),
        new LookUpEditItem(Alignment2D.MiddleCenter,  "Orta Merkezi"),
        new LookUpEditItem(Alignment2D.BottomLeft,    "Alt Solda"),
        new LookUpEditItem(Alignment2D.BottomRight,   "Altta Sağ")
      };
      // Six comparison operators are listed, each with its display text.
      this.operatorLookUpEditItems = new LookUpEditItem[6]
      {
        new LookUpEditItem(Operator.EqualTo,              "Eşittir"),
        new LookUpEditItem(Operator.NotEqual,             "Eşit Değil"),
        new LookUpEditItem(Operator.GreaterThan,          "Daha Büyük"),
        new LookUpEditItem(Operator.GreaterThanOrEqual,   "Büyük veya Eşit"),
        new LookUpEditItem(Operator.LessThan,             "Daha Az"),
        new LookUpEditItem(Operator.LessThanOrEqual,      "Küçük veya Eşit")
      };
      // A collection initializer calls Add for each pair, so a repeated ReturnType key would throw
      // ArgumentException when the control is constructed. Array lengths vary by key: Work has 11
      // entries, Wait 4, and Info has 1. A ReturnType without an entry here makes the dictionary
      // indexer throw KeyNotFoundException, whereas TryGetValue returns false. Error, NG and
      // Released all read namedFormats at this point, before InitializeComponent runs.
      this.TypeNamesByReturnType = new Dictionary<ReturnType, string[]>()
      {
                {  ReturnType.Undefined , new string[6]{ "min", "maks", "Genel", "s", "s", "Çizim"} },
                {  ReturnType.Error     , namedFormats },
                {  ReturnType.NG        , namedFormats },
                {  ReturnType.Released   , namedFormats },
                {  ReturnType.Work       , new string[11]{ "Karşı taraf", "min", "Minimum Kuvveti", "Maksimum Süre", "ton", "mm", "min", "s", "N", "N", "mm/s"} },
                {  ReturnType.Wait       , new string[4]{ "NG/Tamirat", "Hız Ayarlı", "Sınır Ayarlı", "Zaman Ayarlı"} },
                {  ReturnType.WorkPlus   , new string[6]{ "min", "Maksimum Süre", "ton", "min", "s", "mm"} },
                {  ReturnType.Info      , new string[] {"min"}},
                {  ReturnType.ProgInfo  , new string[] {"min"}},
                {  ReturnType.StandInfo , new string[] {"min"}},
                {  ReturnType.Wink      , new string[] {"min"}},
                {  ReturnType.Customer  , new string[] {"min", "Kartı"} },
                {  ReturnType.FieldService  , new string[] {"min", "Kartı", "Name"} }
            };
      // The primary collection holds 32×32 images and the secondary one 16×16.
      this.PrimaryImages = new ImageCollection(false);
      this.PrimaryImages.ImageSize = new Size(32, 32);
      this.SecondaryImages = new ImageCollection(false);
      this.SecondaryImages.ImageSize = new Size(16, 16);
      // The tertiary collection uses the parameterless constructor and a 32×16 size. This is the
      // collection that fillHatchStyles fills below.
      this.TertiaryImages = new ImageCollection();
      this.TertiaryImages.ImageSize = new Size(32, 16);
      // A bare RepositoryItem is created and stored for the control to use.
      this.RepositoryPlaceholder = new RepositoryItem();
            // InitializeComponent runs after every array and collection above is built. That order
            // means the designer-generated setup can already see them.
            InitializeComponent();
      // Outside design mode, the hatch-style images are added to TertiaryImages and hooked to
      // reestrIconComboEdit. This happens after InitializeComponent, which in the WinForms
      // designer pattern creates the form's controls.
      if (!DesignMode) {
        Extenders.fillHatchStyles(this.TertiaryImages, this.reestrIconComboEdit);
      }
    }
  }
}
