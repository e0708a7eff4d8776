using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CyteRel.bCUT.Controls;
using CyteRel.Works.Manufacturing;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT.Reporting {
    /// <summary>
    /// Документ-контейнер для раскладок для печати
    /// </summary>
    public class TicketsReportDocument : PrintableDocument {
        List<DisplayDocument> _tickets; //раскладки для печати

        /// <summary>
        /// Конструктор
        /// </summary>
        public TicketsReportDocument() {
            _tickets = new List<DisplayDocument>();
        }

        /// <summary>
        /// Добавляет в контейнер для печати новую раскладку
        /// </summary>
        /// <param name="ticket">Документ для печати</param>
        public void AddTicket(DisplayDocument ticket, uint number, uint map, uint fromMaps) {
            // A document already in the container is ignored, including its number and map fields,
            // so it is printed only once.
            if (!_tickets.Contains(ticket)) {
                if (number >= 0)
                    ticket.UpdateMapFields(number, map, fromMaps);
                _tickets.Add(ticket);
                Pagination.AddBlock(ticket);
            }
        }

        /// <summary>
        /// Количество раскладок, включенных в контейнер
        /// </summary>
        public int Counter { get { if (_tickets != null) return _tickets.Count; else return 0; } }

        /// <summary>
        /// Подготавливает данные контейнера для вывода, вычисляя ограничивающий прямоугольник.
        /// </summary>
        /// <param name="context">Контекст вычислений размеров документа</param>
        protected override void RecalcLayout(DrawingContext context) {
            // A ticket's RecalcLayout returns the part that did not fit, or null. Each such part
            // gets the full view rectangle again and is added as its own block until nothing is
            // left over.
            for (int i = 0; i < _tickets.Count; i++) {
                Rectangle areaRect = context._viewRect;

                var tr = _tickets[i].RecalcLayout(context, areaRect);
                MergeSize(_tickets[i]);
                while (tr != null) {
                    // The next part is taken before this one is added, so the chain keeps its
                    // order.
                    var nextBlock = tr.RecalcLayout(context, areaRect);
                    Pagination.AddBlock(tr);
                    MergeSize(tr);
                    tr = nextBlock;
                }
            }
        }

    }
}
