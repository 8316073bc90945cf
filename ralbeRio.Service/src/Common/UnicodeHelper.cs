/*
 * Wraps an IUnicodeConverter given through the constructor and passes request DTOs and strings to
 * its Encode and Decode. Decoding a response adds special cases. A ComboboxResponse has only its
 * item strings decoded, including nested items, and skips whole-object decoding. Test and
 * test-version single responses are decoded as a whole, and then each step in their step lists is
 * decoded too.
 */
using ralbeRio.Service.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Test;
using ralbeRio.Service.Entity.UI.TestVersions;
using System.Collections.Generic;

namespace ralbeRio.Service.Common
{
    public class UnicodeHelper : IUnicodeHelper
    {
        readonly IUnicodeConverter _unicodeConverter;

        public UnicodeHelper(IUnicodeConverter unicodeConverter)
        {
            _unicodeConverter = unicodeConverter;
        }


        public void Encode<TRequest>(TRequest entity)
            where TRequest : class, IRequestDto
        {
            _unicodeConverter.Encode(entity);
        }

        public string Encode(string value)
        {
            return _unicodeConverter.Encode(value);
        }

        public void Decode<TResponse>(TResponse entity)
            where TResponse : class, IResponseDto
        {
            // A combobox response returns early here, so the whole-object Decode below is never
            // applied to it.
            if (entity is ComboboxResponse)
            {
                var comboboxResponse = entity as ComboboxResponse;

                DecodeComboboxResponseItemsStringFields(comboboxResponse.Items);
                return;
            }

            _unicodeConverter.Decode(entity);

            if (entity is TestResponseSingle)
            {
                var testResponseSingle = entity as TestResponseSingle;
                // A null step list is skipped; otherwise each step is passed to the converter in
                // turn.
                if (testResponseSingle.TestStep != null)
                {
                    foreach (var testStep in testResponseSingle.TestStep)
                    { _unicodeConverter.Decode(testStep); }
                }
            }
            else if (entity is TestVersionsResponseSingle)
            {
                var testVersionsResponseSingle = entity as TestVersionsResponseSingle;
                if (testVersionsResponseSingle.TestStepVersions != null)
                {
                    foreach (var testStepVersion in testVersionsResponseSingle.TestStepVersions)
                    { _unicodeConverter.Decode(testStepVersion); }
                }
            }
        }

        public string Decode(string value)
        {
            return _unicodeConverter.Decode(value);
        }

        /// <summary>
        /// Walks the item tree depth first. Each item's Caption, Value and Description are replaced
        /// with decoded values before its child Items are visited, and a null list at any level
        /// ends that branch.
        /// </summary>
        void DecodeComboboxResponseItemsStringFields(List<ComboboxItem> items)
        {
            if (items != null)
            {
                foreach (var item in items)
                {
                    item.Caption = _unicodeConverter.Decode(item.Caption);
                    item.Value = _unicodeConverter.Decode(item.Value);
                    item.Description = _unicodeConverter.Decode(item.Description);

                    DecodeComboboxResponseItemsStringFields(item.Items);
                }
            }
        }
    }
}
