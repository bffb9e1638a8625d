namespace ValbeZa.Helper
{
	using System;
	using System.Collections.Generic;
    using ValbeZa.Plugins;
    using System.Text;
    using System.Runtime.CompilerServices;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "12.0.0.0")]
    public class SSLEdpointGenerator : SSLEdpointGeneratorBase
    {
        #region Field

        string _Certificate;
        string _ConnectionName;
        string _SslVersion;
        string _Ciphers;
        bool? _VerifyChain;
        bool? _VerifyPeer;
        string[] _Options;
        SSLProxyEndPoint _FeedEndPoint;
        SSLProxyEndPoint _TradingEndPoint;

        #endregion

        #region Properties

        string Certificate 
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }
        string ConnectionName
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }
        string SslVersion
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }
        string Ciphers
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }
        bool? VerifyChain
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return _VerifyChain; }
        }
        bool? VerifyPeer
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return _VerifyPeer; }
        }
        string[] Options
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }
        SSLProxyEndPoint FeedEndpoint
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }
        SSLProxyEndPoint TradingEndpoint
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void Initialize() { }
        #endregion
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual string TransformText()
        {
            return null;
        }
    }

    #region BaseClass
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "12.0.0.0")]
    public class SSLEdpointGeneratorBase
    {
        private System.Text.StringBuilder builder;
        private System.CodeDom.Compiler.CompilerErrorCollection errors;
        private System.Collections.Generic.List<int> indents;
        private string currentIndent = "";
        private bool endsWithNewline;
        private System.Collections.Generic.IDictionary<string, object> session;
        private ToStringInstanceHelper toStringHelper = new ToStringInstanceHelper();

        #region Properties

        /// <summary>
        /// The string builder that generation-time code is using to assemble generated output
        /// </summary>
        protected System.Text.StringBuilder GenerationEnvironment
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { }
        }

        /// <summary>
        /// The error collection for the generation process
        /// </summary>
        public System.CodeDom.Compiler.CompilerErrorCollection Errors
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }

        /// <summary>
        /// A list of the lengths of each indent that was added with PushIndent
        /// </summary>
        private System.Collections.Generic.List<int> Indents
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }

        /// <summary>
        /// Gets the current indent we use when adding lines to the output
        /// </summary>
        public string CurrentIndent
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }

        /// <summary>
        /// Current transformation session
        /// </summary>
        public virtual System.Collections.Generic.IDictionary<string, object> Session
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { }
        }

        /// <summary>
        /// Helper to produce culture-oriented representation of an object as a string
        /// </summary>
        public ToStringInstanceHelper ToStringHelper
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return null; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Write text directly into the generated output
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Write(string textToAppend)
        { }

        /// <summary>
        /// Write text directly into the generated output
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void WriteLine(string textToAppend)
        { }

        /// <summary>
        /// Write formatted text directly into the generated output
        /// </summary>
        public void Write(string format, params object[] args)
        {  }

        /// <summary>
        /// Write formatted text directly into the generated output
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void WriteLine(string format, params object[] args)
        { }

        /// <summary>
        /// Raise an error
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Error(string message)
        { }

        /// <summary>
        /// Raise a warning
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Warning(string message)
        { }

        /// <summary>
        /// Increase the indent
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void PushIndent(string indent)
        {  }

        /// <summary>
        /// Remove the last indent that was added with PushIndent
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string PopIndent()
        {
            return null;
        }

        /// <summary>
        /// Remove any indentation
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ClearIndent()
        { }

        #endregion

        #region ToString Helpers

        /// <summary>
        /// Helper to produce culture-oriented representation of an object as a string
        /// </summary>
        public class ToStringInstanceHelper
        {
            private System.IFormatProvider formatProviderField  = System.Globalization.CultureInfo.InvariantCulture;
            /// <summary>
            /// Gets or sets format provider to be used by ToStringWithCulture method.
            /// </summary>
            public System.IFormatProvider FormatProvider
            {
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                get { return null; }
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                set { }
            }
            /// <summary>
            /// This is called from the compile/run appdomain to convert objects within an expression block to a string
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public string ToStringWithCulture(object objectToConvert)
            {
                return null;
            }
        }
        #endregion
    }
    #endregion
}
