/*
 * Carries one scheme item for transfer: its identifier, the section type it belongs to and,
 * optionally, its raw bytes. All three values sit behind plain get/set properties with no
 * validation, so any of them can be replaced after construction.
 */
using System;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// Объект для передачи.
    /// </summary>
    public class ItemContent
    {
        private Guid id;
        private SectionType sectionType;
        /// <summary>
        /// Null when the two-argument constructor is used, meaning no content is attached.
        /// </summary>
        private byte[] content;

        /// <summary>
        /// Конструктор без содержимого.
        /// </summary>
        public ItemContent(Guid id, SectionType sectionType) : this(id, sectionType, null)
        {
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ItemContent(Guid id, SectionType sectionType, byte[] content)
        {
            Id = id;
            // The array reference is stored as given, so later changes to the caller's array are
            // seen through Content.
            Content = content;
            SectionType = sectionType;
        }

        /// <summary>
        /// Идентификатор.
        /// </summary>
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Тип секции схемы.
        /// </summary>
        public SectionType SectionType
        {
            get { return sectionType; }
            set { sectionType = value; }
        }

        /// <summary>
        /// Содержание.
        /// </summary>
        public byte[] Content
        {
            get { return content; }
            set { content = value; }
        }
    }
}
