using System;


/// <summary>
///   Klasa zasobu silnie typizowanego wymagająca sprawdzania typów itp.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ImageResources {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    internal ImageResources() {
    }
    
    /// <summary>
    ///   Zwraca buforowane wystąpienie ResourceManager używane przez tę klasę.
    /// </summary>
    internal static global::System.Resources.ResourceManager ResourceManagerInstance() {
        if (object.ReferenceEquals(resourceMan, null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ImpWycBank.Properties.Resources", typeof(ImageResources).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    
    /// <summary>
    ///   Zwraca kulturę używaną przy wyszukiwaniu zasobów.
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }
    
    /// <summary>
    ///   Zastępuje właściwość CurrentUICulture bieżącego wątku dla wszystkich
    ///   przypadków przeszukiwań zasobów, używając tej klasy zasobu silnie typizowanego.
    /// </summary>
    internal static void SetCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage01() {
        object obj = ResourceManagerInstance().GetObject("about_2_xp", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage02() {
        object obj = ResourceManagerInstance().GetObject("about_2_xp_256", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage03() {
        object obj = ResourceManagerInstance().GetObject("accept_btn ", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage04() {
        object obj = ResourceManagerInstance().GetObject("accept_1", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage05() {
        object obj = ResourceManagerInstance().GetObject("accept_form", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage06() {
        object obj = ResourceManagerInstance().GetObject("accept_form1", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Icon podobny do (Icon).
    /// </summary>
    internal static System.Drawing.Icon LoadIcon07() {
        object obj = ResourceManagerInstance().GetObject("gartaro", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage08() {
        object obj = ResourceManagerInstance().GetObject("accept_form2", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage09() {
        object obj = ResourceManagerInstance().GetObject("cancel_1", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage10() {
        object obj = ResourceManagerInstance().GetObject("cancel_1_32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage11() {
        object obj = ResourceManagerInstance().GetObject("cancel_2_uniform_du", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Icon podobny do (Icon).
    /// </summary>
    internal static System.Drawing.Icon LoadIcon12() {
        object obj = ResourceManagerInstance().GetObject("close", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage13() {
        object obj = ResourceManagerInstance().GetObject("cancel_32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage14() {
        object obj = ResourceManagerInstance().GetObject("Contacts16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage15() {
        object obj = ResourceManagerInstance().GetObject("Contacts32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage16() {
        object obj = ResourceManagerInstance().GetObject("exit_w_d", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage17() {
        object obj = ResourceManagerInstance().GetObject("form_error_md", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage18() {
        object obj = ResourceManagerInstance().GetObject("form_up_md", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage19() {
        object obj = ResourceManagerInstance().GetObject("form_warning", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage20() {
        object obj = ResourceManagerInstance().GetObject("Info16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage21() {
        object obj = ResourceManagerInstance().GetObject("Info32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage22() {
        object obj = ResourceManagerInstance().GetObject("logo", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage23() {
        object obj = ResourceManagerInstance().GetObject("Message_warning_md", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage24() {
        object obj = ResourceManagerInstance().GetObject("ok_xp_32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage25() {
        object obj = ResourceManagerInstance().GetObject("ok_xp_32_2", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage26() {
        object obj = ResourceManagerInstance().GetObject("Out1_Xp_256", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage27() {
        object obj = ResourceManagerInstance().GetObject("r_98", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage28() {
        object obj = ResourceManagerInstance().GetObject("r_100", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage29() {
        object obj = ResourceManagerInstance().GetObject("Refresh16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage30() {
        object obj = ResourceManagerInstance().GetObject("Refresh32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage31() {
        object obj = ResourceManagerInstance().GetObject("Refresh4", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage32() {
        object obj = ResourceManagerInstance().GetObject("Refresh32_2", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage33() {
        object obj = ResourceManagerInstance().GetObject("Small02_refresh_2", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage34() {
        object obj = ResourceManagerInstance().GetObject("intree", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage35() {
        object obj = ResourceManagerInstance().GetObject("logo_125", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage36() {
        object obj = ResourceManagerInstance().GetObject("dodaj_node1_16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage37() {
        object obj = ResourceManagerInstance().GetObject("dodaj_node1_32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage38() {
        object obj = ResourceManagerInstance().GetObject("Dodaj_node1_X", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage39() {
        object obj = ResourceManagerInstance().GetObject("dodajupustnew2_Small", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage40() {
        object obj = ResourceManagerInstance().GetObject("dodaj_node3_X", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage41() {
        object obj = ResourceManagerInstance().GetObject("dodaj_node_16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage42() {
        object obj = ResourceManagerInstance().GetObject("dodaj_node_32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage43() {
        object obj = ResourceManagerInstance().GetObject("edytuj_child_16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage44() {
        object obj = ResourceManagerInstance().GetObject("edytuj_child_32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage45() {
        object obj = ResourceManagerInstance().GetObject("edytuj_child_X", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage46() {
        object obj = ResourceManagerInstance().GetObject("przeniesdo_16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Byte[].
    /// </summary>
    internal static byte[] LoadBytes47() {
        object obj = ResourceManagerInstance().GetObject("defaultGridLayout", resourceCulture);
        return ((byte[])(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage48() {
        object obj = ResourceManagerInstance().GetObject("przeniesdo_32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage49() {
        object obj = ResourceManagerInstance().GetObject("generator_16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage50() {
        object obj = ResourceManagerInstance().GetObject("generator_32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Icon podobny do (Icon).
    /// </summary>
    internal static System.Drawing.Icon LoadIcon51() {
        object obj = ResourceManagerInstance().GetObject("conf", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage52() {
        object obj = ResourceManagerInstance().GetObject("history_16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage53() {
        object obj = ResourceManagerInstance().GetObject("history_32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage54() {
        object obj = ResourceManagerInstance().GetObject("ico_01_erp", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage55() {
        object obj = ResourceManagerInstance().GetObject("defaultFolderTree_xxl", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage56() {
        object obj = ResourceManagerInstance().GetObject("defaultPrinter_xxl", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage57() {
        object obj = ResourceManagerInstance().GetObject("logo_24", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage58() {
        object obj = ResourceManagerInstance().GetObject("setup_16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage59() {
        object obj = ResourceManagerInstance().GetObject("setup_32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany ciąg.
    /// </summary>
    internal static string LoadText60() {
        return ResourceManagerInstance().GetString("text_60", resourceCulture);
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage61() {
        object obj = ResourceManagerInstance().GetObject("usun_16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage62() {
        object obj = ResourceManagerInstance().GetObject("usun_32", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage63() {
        object obj = ResourceManagerInstance().GetObject("16_erp", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage64() {
        object obj = ResourceManagerInstance().GetObject("16_konsola", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage65() {
        object obj = ResourceManagerInstance().GetObject("16_opcje", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage66() {
        object obj = ResourceManagerInstance().GetObject("16_stron", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage67() {
        object obj = ResourceManagerInstance().GetObject("16_stron2", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage68() {
        object obj = ResourceManagerInstance().GetObject("16_strona_opcja", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage69() {
        object obj = ResourceManagerInstance().GetObject("16_szczegoly", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Icon podobny do (Icon).
    /// </summary>
    internal static System.Drawing.Icon LoadIcon70() {
        object obj = ResourceManagerInstance().GetObject("nl2_3048", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage71() {
        object obj = ResourceManagerInstance().GetObject("16_wizard", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage72() {
        object obj = ResourceManagerInstance().GetObject("16_x2", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage73() {
        object obj = ResourceManagerInstance().GetObject("48_erp", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage74() {
        object obj = ResourceManagerInstance().GetObject("48_konsola", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage75() {
        object obj = ResourceManagerInstance().GetObject("48_opcje", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage76() {
        object obj = ResourceManagerInstance().GetObject("48_stron", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage77() {
        object obj = ResourceManagerInstance().GetObject("48_stron2", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage78() {
        object obj = ResourceManagerInstance().GetObject("48_szczegoly", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage79() {
        object obj = ResourceManagerInstance().GetObject("48_wizard", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage80() {
        object obj = ResourceManagerInstance().GetObject("48_x2", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage81() {
        object obj = ResourceManagerInstance().GetObject("image_81", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage82() {
        object obj = ResourceManagerInstance().GetObject("image_82", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    ///   Wyszukuje zlokalizowany zasób typu System.Drawing.Bitmap.
    /// </summary>
    internal static System.Drawing.Bitmap LoadImage83() {
        object obj = ResourceManagerInstance().GetObject("image_83", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
}
