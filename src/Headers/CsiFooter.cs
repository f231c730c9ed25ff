/*
 * Writes a two-row footer into the active Word document through the application's selection, using
 * text split from the project name and the section name. The two Update methods must run first:
 * they fill the four line fields that the Create methods read, and an empty field makes its writer
 * skip. CreateFooter writes the simplex layout into the current page footer and repaginates. For
 * duplex printing of a document longer than one page, it then moves to the next header or footer
 * and writes a mirrored layout with the left and right texts swapped. Every writer types at the
 * insertion point, so call order sets placement on each row.
 */
using System;
using Ixmevik.Enumerations;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace Ixmevik.Headers
{
    internal sealed class CsiFooter
    {
                #region Fields

        #region Properties

        readonly private SpecDocument _specDocument;

        #endregion

        #region Variables

        int _nProjectFont = -1;

        /// <summary>
        /// Line one holds the first split part only when the text splits into two; a text that
        /// yields a single part ends up on line two, leaving line one empty.
        /// </summary>
        string _strLineOneLeft = string.Empty;
        string _strLineOneRight = string.Empty;

        string _strLineTwoLeft = string.Empty;
        string _strLineTwoRight = string.Empty;

        /// <summary>
        /// Passed to Common.SplitString to decide where the project and section texts break into
        /// two rows.
        /// </summary>
        readonly int _nSplitCount;

        #endregion

        #endregion

        #region Constructor

        public CsiFooter( SpecDocument specDocument, int nSplitCount )
        {
            _nSplitCount = nSplitCount;
            _specDocument = specDocument;

        }

        #endregion

        #region Getters / Setters

          /// <summary>
          /// Read on each access, so every step acts on Word's current selection wherever the
          /// previous call left it.
          /// </summary>
          Word.Selection CurrentSelection
        {
            get { return _specDocument.Application.Selection; }

        }

        public string LineOneLeft
        {
            get { return _strLineOneLeft; }
        }

        public string LineTwoLeft
        {
            get { return _strLineTwoLeft; }
        }

        public string LineOneRight
        {
            get { return _strLineOneRight; }
        }

        public string LineTwoRight
        {
            get { return _strLineTwoRight; }
        }

        public int ProjectFont
        {
            get { return _nProjectFont; }
        }
        #endregion

        #region Methods

        #region Header Format

        public void CreateFooter( HeaderFooter headerFooter )
        {                                    
            CreateFooterCsiFormatSimplex( headerFooter );

            // Repaginate before reading the Pages property so the count reflects the footer just
            // written; a stale count could wrongly skip or add the duplex footer.
            _specDocument.Application.ActiveDocument.Repaginate();
            
            Office.DocumentProperties doc = _specDocument.Application.ActiveDocument.BuiltInDocumentProperties as Office.DocumentProperties;

            // The mirrored footer is written only when duplex is on and the document has at least
            // two pages; a one-page document gets the simplex footer alone even with PrintDuplex
            // true.
            if (headerFooter.PrintDuplex && Convert.ToInt32(doc[Word.WdBuiltInProperty.wdPropertyPages].Value) > 1)
            {
                CreateFooterCsiFormatDuplex(headerFooter);
            }
        }

        private void CreateFooterCsiFormatDuplex( HeaderFooter headerFooter )
        {

            // Moves the pane from the footer written by the simplex pass to the next header or
            // footer, which receives the mirrored layout; unlike the simplex pass, no leading
            // paragraph is typed.
            _specDocument.Application.ActiveWindow.ActivePane.View.NextHeaderFooter();
            CurrentSelection.set_Style( ref Common.WdStyleFooter );
            // Mirrored order: the section text goes on the left and the project text on the right,
            // the reverse of the simplex layout.
            CreateCsiHeaderFirstRowLeftDuplex( headerFooter );
            CreateCsiHeaderFirstRowRightDuplex( headerFooter );
            CreateCsiHeaderSecondRowLeftDuplex( headerFooter );
            CreateCsiHeaderSecondRowCenter( headerFooter );
            CreateCsiHeaderSecondRowRightDuplex( headerFooter );

            
        }

        private void CreateFooterCsiFormatSimplex( HeaderFooter headerFooter )
        {

            // Puts the selection into the current page's footer; all later typing in the simplex
            // pass lands there.
            _specDocument.Application.ActiveWindow.View.SeekView = Word.WdSeekView.wdSeekCurrentPageFooter;
            CurrentSelection.set_Style( ref Common.WdStyleFooter );
            // Starts a fresh paragraph in the footer before the first row is typed.
            CurrentSelection.TypeParagraph();
            CreateCsiHeaderFirstRowLeftSimplex( headerFooter );
            CreateCsiHeaderFirstRowRightSimplex( headerFooter );
            CreateCsiHeaderSecondRowLeftSimplex( headerFooter );
            CreateCsiHeaderSecondRowCenter( headerFooter );
            CreateCsiHeaderSecondRowRightSimplex( headerFooter );

        }

        private void CreateCsiHeaderFirstRowLeftSimplex( HeaderFooter headerFooter )
        {
            // Nothing is written when line one is empty, which is the case whenever the project
            // text did not split into two parts.
            if ( string.IsNullOrEmpty(_strLineOneLeft))
            {
                return;
            }

          

                CurrentSelection.TypeText( LineOneLeft );
                // Expanding to the paragraph applies the font to all text in the current
                // paragraph, not just what was typed here; collapsing to the end and resetting the
                // font keeps later typing from inheriting it.
                CurrentSelection.Expand( ref Common.WdParagraph );
                CurrentSelection.Font = headerFooter.ProjectOneFont;
                CurrentSelection.Collapse( ref Common.WdCollapseEnd );
                CurrentSelection.Font.Reset();

                
            
        }

        private void CreateCsiHeaderFirstRowRightSimplex( HeaderFooter headerFooter )
        {
            if ( string.IsNullOrEmpty( _strLineOneRight))
            {
                return;
            }          

 
            // Two tab characters separate the section text from any project text already on the
            // row.
            CurrentSelection.TypeText(string.Format("\t\t{0}", _strLineOneRight));
            CurrentSelection.Expand( ref Common.WdParagraph );
            CurrentSelection.Font = headerFooter.SectionNameFont;
            CurrentSelection.Collapse( ref Common.WdCollapseEnd );
            CurrentSelection.Font.Reset();

            // This paragraph break ends the first row; it is typed only when the right line one is
            // present, so when that is empty the second-row text continues in the same paragraph
            // as any left line one text.
            CurrentSelection.TypeParagraph();

                        
        }

        private void CreateCsiHeaderSecondRowLeftSimplex( HeaderFooter headerFooter )
        {
            if (string.IsNullOrEmpty( _strLineTwoLeft ))
            {
                return;
            }


            CurrentSelection.TypeText( _strLineTwoLeft );
            CurrentSelection.Expand( ref Common.WdParagraph );
            CurrentSelection.Font = headerFooter.ProjectOneFont;
            CurrentSelection.Collapse( ref Common.WdCollapseEnd );
            CurrentSelection.Font.Reset();


        }
      
        private void CreateCsiHeaderSecondRowCenter( HeaderFooter headerFooter )
        {
            // Word count for the MoveLeft below, held in an object because the COM call takes it
            // by ref.
            object objWordCount = 2;
            // With SectionNumber "2" on page 3 the row gets a tab, a space and "2-", then the live
            // PAGE field showing 3, so "2-3" appears.
            CurrentSelection.TypeText( string.Format( "\t {0}-", headerFooter.SectionNumber ) );

            CurrentSelection.Fields.Add( CurrentSelection.Range, ref Common.WdFieldPage, ref Common.TypeMissing,
                ref Common.TypeMissing );

            // Extends the selection two words left from after the page field, so SectionNumberFont
            // lands on that span only instead of the whole paragraph as in the other writers.
            CurrentSelection.MoveLeft( ref Common.WdWord, ref objWordCount, ref Common.WdExtend );
            CurrentSelection.Font = headerFooter.SectionNumberFont;
            CurrentSelection.Collapse( ref Common.WdCollapseEnd );
            CurrentSelection.Font.Reset();
        }

        private void CreateCsiHeaderSecondRowRightSimplex( HeaderFooter headerFooter )
        {
            if ( string.IsNullOrEmpty(_strLineTwoRight))
            {
                return;
            }


            // A single tab separates the section text from the center number.
            CurrentSelection.TypeText( string.Format( "\t{0}", _strLineTwoRight ) );
            CurrentSelection.Expand( ref Common.WdParagraph );
            CurrentSelection.Font = headerFooter.SectionNameFont;
            CurrentSelection.Collapse( ref Common.WdCollapseEnd );
            CurrentSelection.Font.Reset();

        }

        private void CreateCsiHeaderFirstRowLeftDuplex( HeaderFooter headerFooter )
        {
            // Mirror of the simplex left writer: shows the section's line one with
            // SectionNameFont.
            if ( string.IsNullOrEmpty( _strLineOneRight )  )
            {
                return;
            }


            CurrentSelection.TypeText( _strLineOneRight );
            CurrentSelection.Expand( ref Common.WdParagraph );
            CurrentSelection.Font = headerFooter.SectionNameFont;
            CurrentSelection.Collapse( ref Common.WdCollapseEnd );
            CurrentSelection.Font.Reset();

            
               
        }

        private void CreateCsiHeaderFirstRowRightDuplex( HeaderFooter headerFooter )
        {
            if ( string.IsNullOrEmpty(_strLineOneLeft))
            {
                return;
            }


            // Mirror of the simplex right writer: project line one goes after two tabs and ends
            // the first row with a paragraph break.
            CurrentSelection.TypeText( string.Format( "\t\t{0}", _strLineOneLeft ) );
            CurrentSelection.Expand( ref Common.WdParagraph );
            CurrentSelection.Font = headerFooter.ProjectOneFont;
            CurrentSelection.Collapse( ref Common.WdCollapseEnd );
            CurrentSelection.Font.Reset();

            CurrentSelection.TypeParagraph();

                        
        }

        private void CreateCsiHeaderSecondRowLeftDuplex( HeaderFooter headerFooter )
        {
            if ( string.IsNullOrEmpty( _strLineTwoRight ) )
            {
                return;
            }


            // Section line two takes the left slot on the mirrored second row.
            CurrentSelection.TypeText( _strLineTwoRight );
            CurrentSelection.Expand( ref Common.WdParagraph );
            CurrentSelection.Font = headerFooter.SectionNameFont;
            CurrentSelection.Collapse( ref Common.WdCollapseEnd );
            CurrentSelection.Font.Reset();


        }

        private void CreateCsiHeaderSecondRowRightDuplex( HeaderFooter headerFooter )
        {
            if ( string.IsNullOrEmpty( _strLineTwoLeft ) )
            {
                return;
            }


            // Project line two takes the right slot, after the center number.
            CurrentSelection.TypeText( string.Format( "\t{0}", _strLineTwoLeft ) );
            CurrentSelection.Expand( ref Common.WdParagraph );
            CurrentSelection.Font = headerFooter.ProjectOneFont;
            CurrentSelection.Collapse( ref Common.WdCollapseEnd );
            CurrentSelection.Font.Reset();

        }
        #endregion

        #region Updating header

        public void UpdateRightSideHeader( string strSectionName  )
        {

            // false asks for the first part of the split and true for the second part.
            _strLineOneRight = Common.SplitString( strSectionName, _nSplitCount, false );
            _strLineTwoRight = Common.SplitString(strSectionName, _nSplitCount, true );

            // A name that yields no second part is moved down, so a short section name prints on
            // the second row beside the page number and line one stays empty.
            if ( string.IsNullOrEmpty( _strLineTwoRight ))
            {
                _strLineTwoRight = _strLineOneRight;
                _strLineOneRight = string.Empty;
            }

        }

        public  void UpdateLeftSideHeader(string strProjectOne )
        {
            // Same split as the right side; a project text with no second part moves to line two
            // and line one stays empty.
            _strLineOneLeft = Common.SplitString( strProjectOne, _nSplitCount, false );
            _strLineTwoLeft = Common.SplitString( strProjectOne, _nSplitCount, true );

            if ( string.IsNullOrEmpty( _strLineTwoLeft ))
            {
                _strLineTwoLeft = _strLineOneLeft;
                _strLineOneLeft = string.Empty;
            }


        }

        #endregion

        #endregion
    }
}
