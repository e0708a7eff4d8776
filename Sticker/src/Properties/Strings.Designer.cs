namespace Sticker.Properties {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Sticker.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на DetailQuantity.
        /// </summary>
        internal static string DetailsQuantity {
            get {
                return ResourceManager.GetString("DetailsQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Drilling.
        /// </summary>
        internal static string Drilling {
            get {
                return ResourceManager.GetString("Drilling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на DrillingEdge.
        /// </summary>
        internal static string DrillingEdge {
            get {
                return ResourceManager.GetString("DrillingEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeAllowanceBottom.
        /// </summary>
        internal static string EdgeAllowanceBottom {
            get {
                return ResourceManager.GetString("EdgeAllowanceBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeAllowanceLeft.
        /// </summary>
        internal static string EdgeAllowanceLeft {
            get {
                return ResourceManager.GetString("EdgeAllowanceLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeAllowanceRight.
        /// </summary>
        internal static string EdgeAllowanceRight {
            get {
                return ResourceManager.GetString("EdgeAllowanceRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeAllowanceTop.
        /// </summary>
        internal static string EdgeAllowanceTop {
            get {
                return ResourceManager.GetString("EdgeAllowanceTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeLineBottom.
        /// </summary>
        internal static string EdgeLineBottom {
            get {
                return ResourceManager.GetString("EdgeLineBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeLineLeft.
        /// </summary>
        internal static string EdgeLineLeft {
            get {
                return ResourceManager.GetString("EdgeLineLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeLineRight.
        /// </summary>
        internal static string EdgeLineRight {
            get {
                return ResourceManager.GetString("EdgeLineRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeLineTop.
        /// </summary>
        internal static string EdgeLineTop {
            get {
                return ResourceManager.GetString("EdgeLineTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeMaterialBottom.
        /// </summary>
        internal static string EdgeMaterialBottom {
            get {
                return ResourceManager.GetString("EdgeMaterialBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeMaterialLeft.
        /// </summary>
        internal static string EdgeMaterialLeft {
            get {
                return ResourceManager.GetString("EdgeMaterialLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeMaterialRight.
        /// </summary>
        internal static string EdgeMaterialRight {
            get {
                return ResourceManager.GetString("EdgeMaterialRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeMaterialTop.
        /// </summary>
        internal static string EdgeMaterialTop {
            get {
                return ResourceManager.GetString("EdgeMaterialTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeSignBottom.
        /// </summary>
        internal static string EdgeSignBottom {
            get {
                return ResourceManager.GetString("EdgeSignBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeSignLeft.
        /// </summary>
        internal static string EdgeSignLeft {
            get {
                return ResourceManager.GetString("EdgeSignLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeSignRight.
        /// </summary>
        internal static string EdgeSignRight {
            get {
                return ResourceManager.GetString("EdgeSignRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на EdgeSignTop.
        /// </summary>
        internal static string EdgeSignTop {
            get {
                return ResourceManager.GetString("EdgeSignTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Не удалось записать в файл &apos;{0}&apos;.
        ///Убедитесь, что файл не открыт в другой программе или устройство, на котором расположен файл, не защищено от записи..
        /// </summary>
        internal static string FileWriteError {
            get {
                return ResourceManager.GetString("FileWriteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Введён неверный размер заготовки.
        /// </summary>
        internal static string InvalidBilletSize {
            get {
                return ResourceManager.GetString("InvalidBilletSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Введён неверный размер детали.
        /// </summary>
        internal static string InvalidItemSize {
            get {
                return ResourceManager.GetString("InvalidItemSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Детали.
        /// </summary>
        internal static string Label_Details {
            get {
                return ResourceManager.GetString("Label_Details", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Карта.
        /// </summary>
        internal static string Label_MapNumber {
            get {
                return ResourceManager.GetString("Label_MapNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Штрихкод.
        /// </summary>
        internal static string LabelBarcode {
            get {
                return ResourceManager.GetString("LabelBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Длина заготовки.
        /// </summary>
        internal static string LabelBilletLength {
            get {
                return ResourceManager.GetString("LabelBilletLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Размер заготовки.
        /// </summary>
        internal static string LabelBilletSize {
            get {
                return ResourceManager.GetString("LabelBilletSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ширина заготовки.
        /// </summary>
        internal static string LabelBilletWidth {
            get {
                return ResourceManager.GetString("LabelBilletWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Наименование станка.
        /// </summary>
        internal static string LabelCode {
            get {
                return ResourceManager.GetString("LabelCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Дата.
        /// </summary>
        internal static string LabelDateNow {
            get {
                return ResourceManager.GetString("LabelDateNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Комментарии к детали.
        /// </summary>
        internal static string LabelDetailComment {
            get {
                return ResourceManager.GetString("LabelDetailComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Длина детали.
        /// </summary>
        internal static string LabelDetailLength {
            get {
                return ResourceManager.GetString("LabelDetailLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Размер детали.
        /// </summary>
        internal static string LabelDetailSize {
            get {
                return ResourceManager.GetString("LabelDetailSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ширина детали.
        /// </summary>
        internal static string LabelDetailWidth {
            get {
                return ResourceManager.GetString("LabelDetailWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Кромка нижняя.
        /// </summary>
        internal static string LabelEdgeBottom {
            get {
                return ResourceManager.GetString("LabelEdgeBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Длина детали с двумя кромками.
        /// </summary>
        internal static string LabelEdgedLength {
            get {
                return ResourceManager.GetString("LabelEdgedLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ширина детали с двумя кромками.
        /// </summary>
        internal static string LabelEdgedWidth {
            get {
                return ResourceManager.GetString("LabelEdgedWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Кромка левая.
        /// </summary>
        internal static string LabelEdgeLeft {
            get {
                return ResourceManager.GetString("LabelEdgeLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Кромка правая.
        /// </summary>
        internal static string LabelEdgeRight {
            get {
                return ResourceManager.GetString("LabelEdgeRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Кромки.
        /// </summary>
        internal static string LabelEdges {
            get {
                return ResourceManager.GetString("LabelEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Толщина кромки нижней.
        /// </summary>
        internal static string LabelEdgeThicknessBottom {
            get {
                return ResourceManager.GetString("LabelEdgeThicknessBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Толщина кромки левой.
        /// </summary>
        internal static string LabelEdgeThicknessLeft {
            get {
                return ResourceManager.GetString("LabelEdgeThicknessLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Толщина кромки правой.
        /// </summary>
        internal static string LabelEdgeThicknessRight {
            get {
                return ResourceManager.GetString("LabelEdgeThicknessRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Толщина кромки верхней.
        /// </summary>
        internal static string LabelEdgeThicknessTop {
            get {
                return ResourceManager.GetString("LabelEdgeThicknessTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Кромка верхняя.
        /// </summary>
        internal static string LabelEdgeTop {
            get {
                return ResourceManager.GetString("LabelEdgeTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Линия горизонтальная.
        /// </summary>
        internal static string LabelLineH {
            get {
                return ResourceManager.GetString("LabelLineH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Линия вертикальная.
        /// </summary>
        internal static string LabelLineV {
            get {
                return ResourceManager.GetString("LabelLineV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Кромка, Наименование.
        /// </summary>
        internal static string LabelMaterialEdges {
            get {
                return ResourceManager.GetString("LabelMaterialEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Наименование кромки, ДСП.
        /// </summary>
        internal static string LabelMaterialName {
            get {
                return ResourceManager.GetString("LabelMaterialName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Наименование.
        /// </summary>
        internal static string LabelName {
            get {
                return ResourceManager.GetString("LabelName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на №.
        /// </summary>
        internal static string LabelNumber {
            get {
                return ResourceManager.GetString("LabelNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на QRcod.
        /// </summary>
        internal static string LabelQRcode {
            get {
                return ResourceManager.GetString("LabelQRcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Штрихкод обратной стороны.
        /// </summary>
        internal static string LabelRearBarcode {
            get {
                return ResourceManager.GetString("LabelRearBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на QRcode обратной стороны.
        /// </summary>
        internal static string LabelRearQRcode {
            get {
                return ResourceManager.GetString("LabelRearQRcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Размер детали с кромками.
        /// </summary>
        internal static string LabelSizeEdged {
            get {
                return ResourceManager.GetString("LabelSizeEdged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Комментарии к заданию.
        /// </summary>
        internal static string LabelTaskComment {
            get {
                return ResourceManager.GetString("LabelTaskComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Дата задания.
        /// </summary>
        internal static string LabelTaskDate {
            get {
                return ResourceManager.GetString("LabelTaskDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Название задания.
        /// </summary>
        internal static string LabelTaskName {
            get {
                return ResourceManager.GetString("LabelTaskName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Номер задания.
        /// </summary>
        internal static string LabelTaskNumber {
            get {
                return ResourceManager.GetString("LabelTaskNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Шаблон этикетки.
        /// </summary>
        internal static string LabelTemplateName {
            get {
                return ResourceManager.GetString("LabelTemplateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Текст.
        /// </summary>
        internal static string LabelText {
            get {
                return ResourceManager.GetString("LabelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на MapNumber.
        /// </summary>
        internal static string MapNumber {
            get {
                return ResourceManager.GetString("MapNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Milling.
        /// </summary>
        internal static string Milling {
            get {
                return ResourceManager.GetString("Milling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Комментарии к детали.
        /// </summary>
        internal static string QRcomment {
            get {
                return ResourceManager.GetString("QRcomment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Текст к QRcode.
        /// </summary>
        internal static string QRtext {
            get {
                return ResourceManager.GetString("QRtext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Сохранить изменения?.
        /// </summary>
        internal static string SaveChanges {
            get {
                return ResourceManager.GetString("SaveChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Сохранить шаблон ярлыка.
        /// </summary>
        internal static string SaveLabelTemplate {
            get {
                return ResourceManager.GetString("SaveLabelTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Пропил.
        /// </summary>
        internal static string SawCut {
            get {
                return ResourceManager.GetString("SawCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Пропил нижний.
        /// </summary>
        internal static string SawCutBottom {
            get {
                return ResourceManager.GetString("SawCutBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Версия.
        /// </summary>
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Разрешены только файлы с расширением *xml|*.xml.
        /// </summary>
        internal static string XmlOnlyDialogFilter {
            get {
                return ResourceManager.GetString("XmlOnlyDialogFilter", resourceCulture);
            }
        }
    }
}
