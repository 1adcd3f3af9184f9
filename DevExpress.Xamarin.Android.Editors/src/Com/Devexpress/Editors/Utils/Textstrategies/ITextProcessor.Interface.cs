/*
 * Declares the managed side of the Java interface
 * com/devexpress/editors/utils/textstrategies/TextProcessor. Java text processors can be called
 * from C# through it, and C# implementations can be passed to Java. Its text callbacks take
 * Android Editable and CharSequence values. Its properties hold selection, focus, placeholder,
 * casing and replacement flags next to the processed text. Each member's Register attribute gives
 * the Java name, the JNI signature and a connector that names a handler on ITextProcessorInvoker.
 */
using System;
using Android.Runtime;
using Com.Devexpress.Editors.Utils.Textstrategies;
using Java.Interop;

namespace Com.Devexpress.Editors.Utils.Textstrategies
{
    /// <summary>
    /// The third argument names ITextProcessorInvoker as the type that wraps a Java object
    /// implementing this interface when it reaches managed code. That type is referenced only by
    /// string, so renaming or moving it breaks the mapping.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/devexpress/editors/utils/textstrategies/TextProcessor", "", "Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker")]
    public interface ITextProcessor : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// The JNI signature ends in Z, so the Java method returns a boolean. If the C# parameter
        /// or return type changes and this signature does not, Java can no longer reach the method.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("afterTextChanged", "(Landroid/text/Editable;)Z", "GetAfterTextChanged_Landroid_text_Editable_Handler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")]
        bool AfterTextChanged (global::Android.Text.IEditable s);

        [global::Android.Runtime.RegisterAttribute("applyDisplayText", "(Landroid/text/Editable;)V", "GetApplyDisplayText_Landroid_text_Editable_Handler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")]
        void ApplyDisplayText (global::Android.Text.IEditable target);

        /// <summary>
        /// Parameters come in the order (s, start, count, after), as in Android's
        /// TextWatcher.beforeTextChanged. OnTextChanged takes (s, start, before, count), so keep
        /// the two orders apart when forwarding arguments.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("beforeTextChanged", "(Ljava/lang/CharSequence;III)V", "GetBeforeTextChanged_Ljava_lang_CharSequence_IIIHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")]
        void BeforeTextChanged (global::Java.Lang.ICharSequence s, int start, int count, int after);

        /// <summary>
        /// The result is the nested class ActualStartAndCount of DefaultTextProcessor, which the
        /// JNI descriptor writes as DefaultTextProcessor$ActualStartAndCount. The method receives
        /// both the current and the new text along with start, before and count.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("getActualStartAndCount", "(Ljava/lang/CharSequence;Ljava/lang/CharSequence;III)Lcom/devexpress/editors/utils/textstrategies/DefaultTextProcessor$ActualStartAndCount;", "GetGetActualStartAndCount_Ljava_lang_CharSequence_Ljava_lang_CharSequence_IIIHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")]
        global::Com.Devexpress.Editors.Utils.Textstrategies.DefaultTextProcessor.ActualStartAndCount GetActualStartAndCount (global::Java.Lang.ICharSequence currentValue, global::Java.Lang.ICharSequence newValue, int start, int before, int count);

        /// <summary>
        /// Under Android's TextWatcher convention, replacing one character at index 3 with two
        /// typed characters is reported here as start 3, before 1, count 2. The matching
        /// beforeTextChanged call gets start 3, count 1, after 2.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("onTextChanged", "(Ljava/lang/CharSequence;III)V", "GetOnTextChanged_Ljava_lang_CharSequence_IIIHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")]
        void OnTextChanged (global::Java.Lang.ICharSequence s, int start, int before, int count);

        /// <summary>
        /// The value is a Java CharSequence, not a C# string, so a caller holding a string must
        /// wrap it, for example in Java.Lang.String. The boolean result comes from the Z in the
        /// signature.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("setText", "(Ljava/lang/CharSequence;)Z", "GetSetText_Ljava_lang_CharSequence_Handler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")]
        bool SetText (global::Java.Lang.ICharSequence value);

        /// <summary>
        /// The getter and setter are registered separately as getCharacterCasing and
        /// setCharacterCasing. The value is the DXCharacterCasing type, which the descriptor writes
        /// as com/devexpress/editors/DXCharacterCasing.
        /// </summary>
        unsafe global::DevExpress.Xamarin.Android.Editors.DXCharacterCasing CharacterCasing {
            [global::Android.Runtime.Register ("getCharacterCasing", "()Lcom/devexpress/editors/DXCharacterCasing;", "GetGetCharacterCasingHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] get;
            [global::Android.Runtime.Register ("setCharacterCasing", "(Lcom/devexpress/editors/DXCharacterCasing;)V", "GetSetCharacterCasing_Lcom_devexpress_editors_DXCharacterCasing_Handler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] set;
        }

        unsafe bool HasFocus {
            [global::Android.Runtime.Register ("getHasFocus", "()Z", "GetGetHasFocusHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] get;
            [global::Android.Runtime.Register ("setHasFocus", "(Z)V", "GetSetHasFocus_ZHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] set;
        }

        unsafe bool HasPlaceholder {
            [global::Android.Runtime.Register ("getHasPlaceholder", "()Z", "GetGetHasPlaceholderHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] get;
            [global::Android.Runtime.Register ("setHasPlaceholder", "(Z)V", "GetSetHasPlaceholder_ZHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] set;
        }

        /// <summary>
        /// Only a getter is declared, mapped to the Java method isViewUpdateRequired, so this flag
        /// cannot be set through the interface.
        /// </summary>
        unsafe bool IsViewUpdateRequired {
            [global::Android.Runtime.Register ("isViewUpdateRequired", "()Z", "GetIsViewUpdateRequiredHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] get;
        }

        /// <summary>
        /// SelectionStart and SelectionEnd are separate int properties, each with its own Java
        /// getter and setter. Nothing in this interface ties one to the other.
        /// </summary>
        unsafe int SelectionEnd {
            [global::Android.Runtime.Register ("getSelectionEnd", "()I", "GetGetSelectionEndHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] get;
            [global::Android.Runtime.Register ("setSelectionEnd", "(I)V", "GetSetSelectionEnd_IHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] set;
        }

        unsafe int SelectionStart {
            [global::Android.Runtime.Register ("getSelectionStart", "()I", "GetGetSelectionStartHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] get;
            [global::Android.Runtime.Register ("setSelectionStart", "(I)V", "GetSetSelectionStart_IHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] set;
        }

        unsafe bool ShouldReplaceEditorText {
            [global::Android.Runtime.Register ("getShouldReplaceEditorText", "()Z", "GetGetShouldReplaceEditorTextHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] get;
            [global::Android.Runtime.Register ("setShouldReplaceEditorText", "(Z)V", "GetSetShouldReplaceEditorText_ZHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] set;
        }

        /// <summary>
        /// This property is read-only and mapped to the Java getText, returning ICharSequence. Text
        /// is written through the SetText method instead of a property setter.
        /// </summary>
        unsafe global::Java.Lang.ICharSequence TextFormatted {
            [global::Android.Runtime.Register ("getText", "()Ljava/lang/CharSequence;", "GetGetTextHandler:Com.Devexpress.Editors.Utils.Textstrategies.ITextProcessorInvoker, DevExpress.Xamarin.Android.Editors")] get;
        }
    }
}
