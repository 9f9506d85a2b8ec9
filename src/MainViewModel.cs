/*
 * Prices an order from editable option lists and fills a Word template with the chosen options. At
 * construction each category's options are read from a text file under Settings beside the
 * executable and split into one option per line. A line's number in round brackets is its price,
 * and some categories multiply that price by a count. Reading a SelectedPrice property stores the
 * price in the matching Price property. That change refreshes TotalPrice, which can add NDS
 * percent on top. DocumentInput opens Template.docx through Word automation, inserts the added
 * images at the #Work# marker, replaces each #Name# placeholder with the chosen text, and saves a
 * .docx and a PDF into FolderPath.
 */
using calApp.Model;
using calApp.Pages;
using DevExpress.Mvvm;
using Microsoft.Office.Interop.Word;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using Application = Microsoft.Office.Interop.Word.Application;
using MessageBox = System.Windows.MessageBox;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using UserControl = System.Windows.Controls.UserControl;
using Window = System.Windows.Window;

namespace calApp.ViewModel
{
    /// <summary>
    /// Derives from DevExpress BindableBase to get RaisePropertyChanged. Every property pairs a
    /// backing field with an equality check, so notifications fire only when the value really
    /// changes. Command properties return a new DelegateCommand on each read. So when a setter
    /// raises a command's name, bindings fetch a fresh instance and ask its CanExecute again. This
    /// is how input changes enable or disable document output.
    /// </summary>
    public class MainViewModel : BindableBase
    {
        /// <summary>
        /// Restores FolderPath from application settings first, then fills all 24 option texts from
        /// Settings files through their setters. Going through the setters raises each list
        /// property, so bound lists show the loaded lines. A missing file leaves its text empty,
        /// which gives an empty list rather than an error. The file names used here must match
        /// those in SaveSettingsCommand one for one, or a saved list would not load on the next
        /// start.
        /// </summary>
        public MainViewModel()
        {
            // Goes through the FolderPath setter. If the stored value is null, the ordinal check
            // against the still-null field returns early and nothing is saved. Otherwise the same
            // value is written back to settings and saved once.
            FolderPath = Properties.Settings.Default.FolderPath;
            Size = ReadFile("Size");
            BlackFloor = ReadFile("BlackFloor");
            FinishFloor = ReadFile("FinishFloor");
            FloorLags = ReadFile("FloorLags");
            VaporBarrier = ReadFile("VaporBarrier");
            Frame = ReadFile("Frame");
            InteriorDecoration = ReadFile("InteriorDecoration");
            Window = ReadFile("Window");
            ExteriorDecoration = ReadFile("ExteriorDecoration");
            StreetDoors = ReadFile("StreetDoors");
            Insulation = ReadFile("Insulation");
            Sockets = ReadFile("Sockets");
            Lamps = ReadFile("Lamps");
            PartitionsWithoutDoors = ReadFile("PartitionsWithoutDoors");
            PartitionsWithDoors = ReadFile("PartitionsWithDoors");
            Ventilation = ReadFile("Ventilation");
            Roof = ReadFile("Roof");
            Description = ReadFile("Description");
            Bathroom = ReadFile("Bathroom");
            Ceiling = ReadFile("Ceiling");
            ReinforcedFloor = ReadFile("ReinforcedFloor");
            Providers = ReadFile("Providers");
            Buyers = ReadFile("Buyers");
            Color = ReadFile("Color");
        }

        #region Страницы
        /// <summary>
        /// Holds the page control shown in the main area. It starts as a CalculatorPage and is
        /// replaced by the three page commands. Equals on controls compares references, so only
        /// assigning the very same instance is ignored.
        /// </summary>
        public UserControl CurrentPage
        {
            get { return currentPage; }
            set
            {
                if (Equals(currentPage, value))
                    return;

                currentPage = value;
                RaisePropertyChanged(nameof(CurrentPage));
            }
        }
        /// <summary>
        /// Built together with the view model, so a calculator page exists before any navigation
        /// command runs.
        /// </summary>
        private UserControl currentPage = new CalculatorPage();
        #endregion

        #region Фотографии
        /// <summary>
        /// Images the user added, kept in the order they were added. DocumentInput inserts them
        /// into the template in this same order.
        /// </summary>
        public ObservableCollection<Img> Images
        {
            get { return images; }
            set
            {
                if (Equals(images, value))
                    return;

                images = value;
                // Adding or removing items does not pass through this setter; only replacing the
                // whole collection does. Raising the command names makes bindings fetch new
                // command instances.
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(AddImagesCommand));
                RaisePropertyChanged(nameof(DeleteImageCommand));
                RaisePropertyChanged(nameof(Images));
            }
        }
        private ObservableCollection<Img> images = new ObservableCollection<Img>();
        #endregion

        #region Размер дома
        /// <summary>
        /// Raw multi-line text of size options, loaded from Settings\Size.txt and edited on the
        /// settings page. Each line is one option, and its price is the first number in round
        /// brackets.
        /// </summary>
        public string Size
        {
            get { return size; }
            set
            {
                if (string.Equals(size, value, StringComparison.Ordinal))
                    return;

                size = value;
                // SizeList is computed from Size on every read, so raising its name is what makes
                // a bound list show edited lines.
                RaisePropertyChanged(nameof(SizeList));
                // SaveSettingsCommand has no CanExecute, so raising its name only hands the view a
                // fresh command instance.
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Size));
            }
        }
        /// <summary>
        /// Starts empty rather than null, so SizeList can always call Replace and Split, even
        /// before the constructor loads the file.
        /// </summary>
        private string size = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] SizeList => Size.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный размер
        /// </summary>
        public string SelectedSize
        {
            get { return selectedSize; }
            set
            {
                // The comparison is ordinal, so two lines that differ only in letter case count as
                // different selections.
                if (string.Equals(selectedSize, value, StringComparison.Ordinal))
                    return;

                selectedSize = value;
                // SelectedPriceSize has no stored value. Announcing it makes a binding read its
                // getter. That read copies the price into SizePrice and so into TotalPrice.
                RaisePropertyChanged(nameof(SelectedPriceSize));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedSize));
            }
        }
        /// <summary>
        /// Null until the user picks a size. SearchPrice then gives 0, and the null-conditional
        /// Split in DocumentInput passes null to the #Size# replacement instead of throwing.
        /// </summary>
        private string selectedSize;
        /// <summary>
        /// Значения цены по выбранному размеру
        /// </summary>
        public int SelectedPriceSize
        {
            get
            {
                // Trace: the line "3x6 (120000)" gives 120000. A line without a bracketed number,
                // or no selection at all, gives 0.
                var price = SearchPrice(SelectedSize);
                // This getter has a side effect: it stores the price so TotalPrice, which sums
                // stored prices, can see it. In this class nothing else writes SizePrice. Until
                // this getter is read after a selection change, TotalPrice keeps the older price.
                SizePrice = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный размер дома
        /// </summary>
        public int SizePrice
        {
            // The stored size price that TotalPrice adds up.
            get { return sizePrice; }
            set
            {
                // The integer comparison keeps repeated reads of SelectedPriceSize from raising
                // TotalPrice again when the price has not changed.
                if (sizePrice == value)
                    return;

                sizePrice = value;
                // TotalPrice is computed when read, so this notification is what makes a bound
                // total refresh.
                RaisePropertyChanged(nameof(TotalPrice));
                // DocumentInputCommand requires TotalPrice > 0, so a price change can enable or
                // disable document output.
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SizePrice));
            }
        }
        private int sizePrice = 0;
        #endregion

        #region Черновой пол
        /// <summary>
        /// Rough floor options from Settings\BlackFloor.txt, in the same one-option-per-line,
        /// bracketed-price format as Size. The chosen line's text before '(' fills #BlackFloor#.
        /// </summary>
        public string BlackFloor
        {
            get { return blackFloor; }
            set
            {
                if (string.Equals(blackFloor, value, StringComparison.Ordinal))
                    return;

                blackFloor = value;
                RaisePropertyChanged(nameof(BlackFloorList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(BlackFloor));
            }
        }
        private string blackFloor = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] BlackFloorList => BlackFloor.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedBlackFloor
        {
            get { return selectedBlackFloor; }
            set
            {
                if (string.Equals(selectedBlackFloor, value, StringComparison.Ordinal))
                    return;

                selectedBlackFloor = value;
                // Announcing SelectedPriceBlackFloor makes its getter run, and the getter writes
                // PriceBlackFloor. Both steps are needed for this price to reach TotalPrice.
                RaisePropertyChanged(nameof(SelectedPriceBlackFloor));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedBlackFloor));
            }
        }
        /// <summary>
        /// Null until chosen. With no choice, the rough floor adds 0 to the total and its
        /// placeholder gets null.
        /// </summary>
        private string selectedBlackFloor;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceBlackFloor
        {
            get
            {
                // Only the first bracketed number counts. "Board (8000) (9000)" prices at 8000.
                var price = SearchPrice(SelectedBlackFloor);
                PriceBlackFloor = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceBlackFloor
        {
            // Stored rough floor price summed by TotalPrice. It is refreshed only through the
            // SelectedPriceBlackFloor getter.
            get { return priceBlackFloor; }
            set
            {
                if (priceBlackFloor == value)
                    return;

                priceBlackFloor = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceBlackFloor));
            }
        }
        private int priceBlackFloor = 0;
        #endregion

        #region Чистовой пол
        /// <summary>
        /// Finish floor options from Settings\FinishFloor.txt. Split drops only empty lines, so a
        /// line of spaces survives in FinishFloorList. Choosing it gives price 0 and a blank
        /// #FinishFloor#.
        /// </summary>
        public string FinishFloor
        {
            get { return finishFloor; }
            set
            {
                if (string.Equals(finishFloor, value, StringComparison.Ordinal))
                    return;

                finishFloor = value;
                RaisePropertyChanged(nameof(FinishFloorList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(FinishFloor));
            }
        }
        private string finishFloor = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] FinishFloorList => FinishFloor.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedFinishFloor
        {
            get { return selectedFinishFloor; }
            set
            {
                if (string.Equals(selectedFinishFloor, value, StringComparison.Ordinal))
                    return;

                selectedFinishFloor = value;
                // Raises the price getter's name so the new finish floor price is computed and
                // stored before TotalPrice is read again.
                RaisePropertyChanged(nameof(SelectedPriceFinishFloor));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedFinishFloor));
            }
        }
        private string selectedFinishFloor;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceFinishFloor
        {
            get
            {
                // Trace: "Laminate (6000)" gives 6000, and TotalPrice grows by 6000 once
                // PriceFinishFloor is set below.
                var price = SearchPrice(SelectedFinishFloor);
                PriceFinishFloor = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceFinishFloor
        {
            // Stored finish floor price, one of the 20 values TotalPrice sums.
            get { return priceFinishFloor; }
            set
            {
                if (priceFinishFloor == value)
                    return;

                priceFinishFloor = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceFinishFloor));
            }
        }
        private int priceFinishFloor = 0;
        #endregion

        #region Сорт лаг пола
        /// <summary>
        /// Floor joist options from Settings\FloorLags.txt. The price pattern needs whole digits
        /// directly inside the brackets, so "(12.5)" or "( 100 )" is not a price and gives 0.
        /// </summary>
        public string FloorLags
        {
            get { return floorLags; }
            set
            {
                if (string.Equals(floorLags, value, StringComparison.Ordinal))
                    return;

                floorLags = value;
                RaisePropertyChanged(nameof(FloorLagsList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(FloorLags));
            }
        }
        private string floorLags = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] FloorLagsList => FloorLags.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedFloorLags
        {
            get { return selectedFloorLags; }
            set
            {
                if (string.Equals(selectedFloorLags, value, StringComparison.Ordinal))
                    return;

                selectedFloorLags = value;
                // A change here recomputes the joist price through the SelectedPriceFloorLags
                // getter.
                RaisePropertyChanged(nameof(SelectedPriceFloorLags));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedFloorLags));
            }
        }
        private string selectedFloorLags;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceFloorLags
        {
            get
            {
                // No selection, or a line with no bracketed whole number, stores 0 in
                // PriceFloorLags, so the category drops out of the total.
                var price = SearchPrice(SelectedFloorLags);
                PriceFloorLags = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceFloorLags
        {
            // Stored joist price that feeds TotalPrice.
            get { return priceFloorLags; }
            set
            {
                if (priceFloorLags == value)
                    return;

                priceFloorLags = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceFloorLags));
            }
        }
        private int priceFloorLags = 0;
        #endregion

        #region Пароизоляция пола
        /// <summary>
        /// Vapour barrier options from Settings\VaporBarrier.txt. A minus sign is not matched by
        /// the price pattern, so "(-100)" prices at 0 and no single line can carry a negative
        /// price.
        /// </summary>
        public string VaporBarrier
        {
            get { return vaporBarrier; }
            set
            {
                if (string.Equals(vaporBarrier, value, StringComparison.Ordinal))
                    return;

                vaporBarrier = value;
                RaisePropertyChanged(nameof(VaporBarrierList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(VaporBarrier));
            }
        }
        private string vaporBarrier = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] VaporBarrierList => VaporBarrier.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedVaporBarrier
        {
            get { return selectedVaporBarrier; }
            set
            {
                if (string.Equals(selectedVaporBarrier, value, StringComparison.Ordinal))
                    return;

                selectedVaporBarrier = value;
                // Recomputes and stores the vapour barrier price through the getter below.
                RaisePropertyChanged(nameof(SelectedPriceVaporBarrier));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedVaporBarrier));
            }
        }
        private string selectedVaporBarrier;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceVaporBarrier
        {
            get
            {
                // The price comes straight from the selected line; this category has no count.
                var price = SearchPrice(SelectedVaporBarrier);
                PriceVaporBarrier = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceVaporBarrier
        {
            // Stored vapour barrier price summed by TotalPrice.
            get { return priceVaporBarrier; }
            set
            {
                if (priceVaporBarrier == value)
                    return;

                priceVaporBarrier = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceVaporBarrier));
            }
        }
        private int priceVaporBarrier = 0;
        #endregion

        #region Каркас стен
        /// <summary>
        /// Wall frame options from Settings\Frame.txt. The bracketed digits are parsed as int, so a
        /// run too large for int, such as eleven nines, throws when the price getter reads it.
        /// </summary>
        public string Frame
        {
            get { return frame; }
            set
            {
                if (string.Equals(frame, value, StringComparison.Ordinal))
                    return;

                frame = value;
                RaisePropertyChanged(nameof(FrameList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Frame));
            }
        }
        private string frame = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] FrameList => Frame.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedFrame
        {
            get { return selectedFrame; }
            set
            {
                if (string.Equals(selectedFrame, value, StringComparison.Ordinal))
                    return;

                selectedFrame = value;
                // Triggers the frame price getter so PriceFrame and TotalPrice follow the new
                // choice.
                RaisePropertyChanged(nameof(SelectedPriceFrame));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedFrame));
            }
        }
        private string selectedFrame;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceFrame
        {
            get
            {
                // Any exception from SearchPrice, such as an int overflow, leaves this getter
                // before PriceFrame is written.
                var price = SearchPrice(SelectedFrame);
                PriceFrame = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceFrame
        {
            // Stored frame price, added into TotalPrice.
            get { return priceFrame; }
            set
            {
                if (priceFrame == value)
                    return;

                priceFrame = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceFrame));
            }
        }
        private int priceFrame = 0;
        #endregion

        #region Отделка внутренних стен
        /// <summary>
        /// Interior finish options from Settings\InteriorDecoration.txt. DocumentInput cuts the
        /// text at the first '(' even if that bracket is not the price. "Lining (pine) (3000)"
        /// prices at 3000 but prints "Lining ".
        /// </summary>
        public string InteriorDecoration
        {
            get { return interiorDecoration; }
            set
            {
                if (string.Equals(interiorDecoration, value, StringComparison.Ordinal))
                    return;

                interiorDecoration = value;
                RaisePropertyChanged(nameof(InteriorDecorationList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(InteriorDecoration));
            }
        }
        private string interiorDecoration = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] InteriorDecorationList => InteriorDecoration.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedInteriorDecoration
        {
            get { return selectedInteriorDecoration; }
            set
            {
                if (string.Equals(selectedInteriorDecoration, value, StringComparison.Ordinal))
                    return;

                selectedInteriorDecoration = value;
                // Recomputes the interior finish price through its getter.
                RaisePropertyChanged(nameof(SelectedPriceInteriorDecoration));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedInteriorDecoration));
            }
        }
        private string selectedInteriorDecoration;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceInteriorDecoration
        {
            get
            {
                // SearchPrice skips "(pine)" because it holds no digits and matches the later
                // "(3000)".
                var price = SearchPrice(SelectedInteriorDecoration);
                PriceInteriorDecoration = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceInteriorDecoration
        {
            // Stored interior finish price for TotalPrice.
            get { return priceInteriorDecoration; }
            set
            {
                if (priceInteriorDecoration == value)
                    return;

                priceInteriorDecoration = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceInteriorDecoration));
            }
        }
        private int priceInteriorDecoration = 0;
        #endregion

        #region Окно
        /// <summary>
        /// Window options from Settings\Window.txt. The bracketed number is a price per piece and
        /// is multiplied by WindowCount. #Window# gets the name followed by the count.
        /// </summary>
        public string Window
        {
            get { return window; }
            set
            {
                if (string.Equals(window, value, StringComparison.Ordinal))
                    return;

                window = value;
                RaisePropertyChanged(nameof(WindowList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Window));
            }
        }
        private string window = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] WindowList => Window.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedWindow
        {
            get { return selectedWindow; }
            set
            {
                if (string.Equals(selectedWindow, value, StringComparison.Ordinal))
                    return;

                selectedWindow = value;
                // A new window choice re-prices through the getter, using the current WindowCount.
                RaisePropertyChanged(nameof(SelectedPriceWindow));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedWindow));
            }
        }
        private string selectedWindow;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceWindow
        {
            get
            {
                // Trace: "PVC (5000)" with WindowCount 3 gives 15000. With the default count of 0,
                // a chosen window adds nothing to the total.
                var price = SearchPrice(SelectedWindow) * WindowCount;
                PriceWindow = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceWindow
        {
            // Stored line price for windows, already multiplied by the count, summed by
            // TotalPrice.
            get { return priceWindow; }
            set
            {
                if (priceWindow == value)
                    return;

                priceWindow = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceWindow));
            }
        }
        private int priceWindow = 0;
        /// <summary>
        /// Окно, кол-во
        /// </summary>
        public int WindowCount
        {
            get { return windowCount; }
            set
            {
                if (windowCount == value)
                    return;

                windowCount = value;
                // A count change announces SelectedPriceWindow so its getter recomputes price
                // times count and stores the result in PriceWindow.
                RaisePropertyChanged(nameof(SelectedPriceWindow));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(WindowCount));
            }
        }
        /// <summary>
        /// Starts at 0, so a window is free until a count is entered.
        /// </summary>
        private int windowCount = 0;
        #endregion

        #region Отделка наружных стен
        /// <summary>
        /// Exterior finish options from Settings\ExteriorDecoration.txt. Cutting at '(' keeps the
        /// space before the bracket, so "Siding (4000)" prints as "Siding ".
        /// </summary>
        public string ExteriorDecoration
        {
            get { return exteriorDecoration; }
            set
            {
                if (string.Equals(exteriorDecoration, value, StringComparison.Ordinal))
                    return;

                exteriorDecoration = value;
                RaisePropertyChanged(nameof(ExteriorDecorationList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(ExteriorDecoration));
            }
        }
        private string exteriorDecoration = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] ExteriorDecorationList => ExteriorDecoration.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedExteriorDecoration
        {
            get { return selectedExteriorDecoration; }
            set
            {
                if (string.Equals(selectedExteriorDecoration, value, StringComparison.Ordinal))
                    return;

                selectedExteriorDecoration = value;
                // Recomputes the exterior finish price through its getter.
                RaisePropertyChanged(nameof(SelectedPriceExteriorDecoration));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedExteriorDecoration));
            }
        }
        private string selectedExteriorDecoration;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceExteriorDecoration
        {
            get
            {
                // Single-price category: the bracketed number is taken once, with no count.
                var price = SearchPrice(SelectedExteriorDecoration);
                PriceExteriorDecoration = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceExteriorDecoration
        {
            // Stored exterior finish price for TotalPrice.
            get { return priceExteriorDecoration; }
            set
            {
                if (priceExteriorDecoration == value)
                    return;

                priceExteriorDecoration = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceExteriorDecoration));
            }
        }
        private int priceExteriorDecoration = 0;
        #endregion

        #region Уличные двери
        /// <summary>
        /// Street door options from Settings\StreetDoors.txt, priced per door and multiplied by
        /// StreetDoorsCount.
        /// </summary>
        public string StreetDoors
        {
            get { return streetDoors; }
            set
            {
                if (string.Equals(streetDoors, value, StringComparison.Ordinal))
                    return;

                streetDoors = value;
                RaisePropertyChanged(nameof(StreetDoorsList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(StreetDoors));
            }
        }
        private string streetDoors = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] StreetDoorsList => StreetDoors.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedStreetDoors
        {
            get { return selectedStreetDoors; }
            set
            {
                if (string.Equals(selectedStreetDoors, value, StringComparison.Ordinal))
                    return;

                selectedStreetDoors = value;
                // A different door re-prices using the current StreetDoorsCount.
                RaisePropertyChanged(nameof(SelectedPriceStreetDoors));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedStreetDoors));
            }
        }
        private string selectedStreetDoors;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceStreetDoors
        {
            get
            {
                // Trace: "Steel (15000)" with StreetDoorsCount 2 gives 30000, and #StreetDoors#
                // later reads "Steel , 2 шт.".
                var price = SearchPrice(SelectedStreetDoors) * StreetDoorsCount;
                PriceStreetDoors = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceStreetDoors
        {
            // Stored door line price, count included.
            get { return priceStreetDoors; }
            set
            {
                if (priceStreetDoors == value)
                    return;

                priceStreetDoors = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceStreetDoors));
            }
        }
        private int priceStreetDoors = 0;
        /// <summary>
        /// Уличные двери, кол-во
        /// </summary>
        public int StreetDoorsCount
        {
            get { return streetDoorsCount; }
            set
            {
                if (streetDoorsCount == value)
                    return;

                streetDoorsCount = value;
                // A count change re-runs the door price getter so the stored price matches the new
                // count.
                RaisePropertyChanged(nameof(SelectedPriceStreetDoors));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(StreetDoorsCount));
            }
        }
        /// <summary>
        /// Starts at 0, so doors add nothing until a count is set.
        /// </summary>
        private int streetDoorsCount = 0;
        #endregion

        #region Утепление
        /// <summary>
        /// Insulation options from Settings\Insulation.txt. Selection is held as the line's text,
        /// so two identical lines cannot be told apart and give the same price.
        /// </summary>
        public string Insulation
        {
            get { return insulation; }
            set
            {
                if (string.Equals(insulation, value, StringComparison.Ordinal))
                    return;

                insulation = value;
                RaisePropertyChanged(nameof(InsulationList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Insulation));
            }
        }
        private string insulation = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] InsulationList => Insulation.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedInsulation
        {
            get { return selectedInsulation; }
            set
            {
                if (string.Equals(selectedInsulation, value, StringComparison.Ordinal))
                    return;

                selectedInsulation = value;
                // Recomputes the insulation price through its getter.
                RaisePropertyChanged(nameof(SelectedPriceInsulation));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedInsulation));
            }
        }
        private string selectedInsulation;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceInsulation
        {
            get
            {
                // Insulation is priced once, with no count.
                var price = SearchPrice(SelectedInsulation);
                PriceInsulation = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceInsulation
        {
            // Stored insulation price summed by TotalPrice.
            get { return priceInsulation; }
            set
            {
                if (priceInsulation == value)
                    return;

                priceInsulation = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceInsulation));
            }
        }
        private int priceInsulation = 0;
        #endregion

        #region Розетки
        /// <summary>
        /// Socket options from Settings\Sockets.txt, priced per piece and multiplied by
        /// SocketsCount.
        /// </summary>
        public string Sockets
        {
            get { return sockets; }
            set
            {
                if (string.Equals(sockets, value, StringComparison.Ordinal))
                    return;

                sockets = value;
                RaisePropertyChanged(nameof(SocketsList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Sockets));
            }
        }
        private string sockets = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] SocketsList => Sockets.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedSockets
        {
            get { return selectedSockets; }
            set
            {
                if (string.Equals(selectedSockets, value, StringComparison.Ordinal))
                    return;

                selectedSockets = value;
                // A new socket type re-prices using the current count.
                RaisePropertyChanged(nameof(SelectedPriceSockets));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedSockets));
            }
        }
        private string selectedSockets;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceSockets
        {
            get
            {
                // Nothing here limits the count. A negative SocketsCount gives a negative line
                // price, which lowers TotalPrice by that amount.
                var price = SearchPrice(SelectedSockets) * SocketsCount;
                PriceSockets = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceSockets
        {
            // Stored socket line price, count included.
            get { return priceSockets; }
            set
            {
                if (priceSockets == value)
                    return;

                priceSockets = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceSockets));
            }
        }
        private int priceSockets = 0;
        /// <summary>
        /// Розетки, кол-во
        /// </summary>
        public int SocketsCount
        {
            get { return socketsCount; }
            set
            {
                if (socketsCount == value)
                    return;

                socketsCount = value;
                // A count change re-runs the socket price getter.
                RaisePropertyChanged(nameof(SelectedPriceSockets));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SocketsCount));
            }
        }
        private int socketsCount = 0;
        #endregion

        #region Светильники
        /// <summary>
        /// Lamp options from Settings\Lamps.txt, priced per lamp and multiplied by LampsCount.
        /// </summary>
        public string Lamps
        {
            get { return lamps; }
            set
            {
                if (string.Equals(lamps, value, StringComparison.Ordinal))
                    return;

                lamps = value;
                RaisePropertyChanged(nameof(LampsList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Lamps));
            }
        }
        private string lamps = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] LampsList => Lamps.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedLamps
        {
            get { return selectedLamps; }
            set
            {
                if (string.Equals(selectedLamps, value, StringComparison.Ordinal))
                    return;

                selectedLamps = value;
                // A new lamp choice re-prices using the current count.
                RaisePropertyChanged(nameof(SelectedPriceLamps));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedLamps));
            }
        }
        private string selectedLamps;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceLamps
        {
            get
            {
                // Trace: "LED (700)" with LampsCount 4 gives 2800.
                var price = SearchPrice(SelectedLamps) * LampsCount;
                PriceLamps = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceLamps
        {
            // Stored lamp line price for TotalPrice.
            get { return priceLamps; }
            set
            {
                if (priceLamps == value)
                    return;

                priceLamps = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceLamps));
            }
        }
        private int priceLamps = 0;
        /// <summary>
        /// Светильники, кол-во
        /// </summary>
        public int LampsCount
        {
            get { return lampsCount; }
            set
            {
                if (lampsCount == value)
                    return;

                lampsCount = value;
                // A count change re-runs the lamp price getter.
                RaisePropertyChanged(nameof(SelectedPriceLamps));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(LampsCount));
            }
        }
        private int lampsCount = 0;
        #endregion

        #region Перегородки без дверей
        /// <summary>
        /// Options for partitions without doors, from Settings\PartitionsWithoutDoors.txt. The
        /// chosen line is priced once; there is no count for this category.
        /// </summary>
        public string PartitionsWithoutDoors
        {
            get { return partitionsWithoutDoors; }
            set
            {
                if (string.Equals(partitionsWithoutDoors, value, StringComparison.Ordinal))
                    return;

                partitionsWithoutDoors = value;
                RaisePropertyChanged(nameof(PartitionsWithoutDoorsList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(PartitionsWithoutDoors));
            }
        }
        private string partitionsWithoutDoors = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] PartitionsWithoutDoorsList => PartitionsWithoutDoors.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedPartitionsWithoutDoors
        {
            get { return selectedPartitionsWithoutDoors; }
            set
            {
                if (string.Equals(selectedPartitionsWithoutDoors, value, StringComparison.Ordinal))
                    return;

                selectedPartitionsWithoutDoors = value;
                // Recomputes this partition price through its getter.
                RaisePropertyChanged(nameof(SelectedPricePartitionsWithoutDoors));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedPartitionsWithoutDoors));
            }
        }
        private string selectedPartitionsWithoutDoors;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPricePartitionsWithoutDoors
        {
            get
            {
                // The price of the selected line is taken as-is.
                var price = SearchPrice(SelectedPartitionsWithoutDoors);
                PricePartitionsWithoutDoors = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PricePartitionsWithoutDoors
        {
            // Stored price for partitions without doors.
            get { return pricePartitionsWithoutDoors; }
            set
            {
                if (pricePartitionsWithoutDoors == value)
                    return;

                pricePartitionsWithoutDoors = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PricePartitionsWithoutDoors));
            }
        }
        private int pricePartitionsWithoutDoors = 0;
        #endregion

        #region Перегородки с дверями
        /// <summary>
        /// Options for partitions with doors, from Settings\PartitionsWithDoors.txt. They are
        /// priced independently of the doorless kind, and both can add to the total at once.
        /// </summary>
        public string PartitionsWithDoors
        {
            get { return partitionsWithDoors; }
            set
            {
                if (string.Equals(partitionsWithDoors, value, StringComparison.Ordinal))
                    return;

                partitionsWithDoors = value;
                RaisePropertyChanged(nameof(PartitionsWithDoorsList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(PartitionsWithDoors));
            }
        }
        private string partitionsWithDoors = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] PartitionsWithDoorsList => PartitionsWithDoors.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedPartitionsWithDoors
        {
            get { return selectedPartitionsWithDoors; }
            set
            {
                if (string.Equals(selectedPartitionsWithDoors, value, StringComparison.Ordinal))
                    return;

                selectedPartitionsWithDoors = value;
                // Recomputes this partition price through its getter.
                RaisePropertyChanged(nameof(SelectedPricePartitionsWithDoors));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedPartitionsWithDoors));
            }
        }
        private string selectedPartitionsWithDoors;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPricePartitionsWithDoors
        {
            get
            {
                // The price of the selected line is taken as-is, with no count.
                var price = SearchPrice(SelectedPartitionsWithDoors);
                PricePartitionsWithDoors = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PricePartitionsWithDoors
        {
            // Stored price for partitions with doors.
            get { return pricePartitionsWithDoors; }
            set
            {
                if (pricePartitionsWithDoors == value)
                    return;

                pricePartitionsWithDoors = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PricePartitionsWithDoors));
            }
        }
        private int pricePartitionsWithDoors = 0;
        #endregion

        #region Вентиляция
        /// <summary>
        /// Ventilation options from Settings\Ventilation.txt, priced per unit and multiplied by
        /// VentilationCount.
        /// </summary>
        public string Ventilation
        {
            get { return ventilation; }
            set
            {
                if (string.Equals(ventilation, value, StringComparison.Ordinal))
                    return;

                ventilation = value;
                RaisePropertyChanged(nameof(VentilationList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Ventilation));
            }
        }
        private string ventilation = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] VentilationList => Ventilation.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedVentilation
        {
            get { return selectedVentilation; }
            set
            {
                if (string.Equals(selectedVentilation, value, StringComparison.Ordinal))
                    return;

                selectedVentilation = value;
                // A new ventilation choice re-prices using the current count.
                RaisePropertyChanged(nameof(SelectedPriceVentilation));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedVentilation));
            }
        }
        private string selectedVentilation;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceVentilation
        {
            get
            {
                // Trace: "Grille (900)" with VentilationCount 2 gives 1800. With a count of 0 it
                // gives 0.
                var price = SearchPrice(SelectedVentilation) * VentilationCount;
                PriceVentilation = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceVentilation
        {
            // Stored ventilation line price for TotalPrice.
            get { return priceVentilation; }
            set
            {
                if (priceVentilation == value)
                    return;

                priceVentilation = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceVentilation));
            }
        }
        private int priceVentilation = 0;
        /// <summary>
        /// Вентиляция, кол-во
        /// </summary>
        public int VentilationCount
        {
            get { return ventilationCount; }
            set
            {
                if (ventilationCount == value)
                    return;

                ventilationCount = value;
                // A count change re-runs the ventilation price getter.
                RaisePropertyChanged(nameof(SelectedPriceVentilation));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(VentilationCount));
            }
        }
        private int ventilationCount = 0;
        #endregion

        #region Кровля
        /// <summary>
        /// Roof options from Settings\Roof.txt, priced once from the bracketed number. Its text
        /// before '(' fills #Roof#.
        /// </summary>
        public string Roof
        {
            get { return roof; }
            set
            {
                if (string.Equals(roof, value, StringComparison.Ordinal))
                    return;

                roof = value;
                RaisePropertyChanged(nameof(RoofList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Roof));
            }
        }
        private string roof = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] RoofList => Roof.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedRoof
        {
            get { return selectedRoof; }
            set
            {
                if (string.Equals(selectedRoof, value, StringComparison.Ordinal))
                    return;

                selectedRoof = value;
                // Recomputes the roof price through its getter.
                RaisePropertyChanged(nameof(SelectedPriceRoof));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedRoof));
            }
        }
        private string selectedRoof;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceRoof
        {
            get
            {
                // Roof is priced once, with no count.
                var price = SearchPrice(SelectedRoof);
                PriceRoof = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceRoof
        {
            // Stored roof price summed by TotalPrice.
            get { return priceRoof; }
            set
            {
                if (priceRoof == value)
                    return;

                priceRoof = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceRoof));
            }
        }
        private int priceRoof = 0;
        #endregion

        #region Цвет
        /// <summary>
        /// Colour options from Settings\Color.txt. No price is read from them, and the selected
        /// line goes into #Color# whole, brackets included.
        /// </summary>
        public string Color
        {
            get { return color; }
            set
            {
                if (string.Equals(color, value, StringComparison.Ordinal))
                    return;

                color = value;
                RaisePropertyChanged(nameof(ColorList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Color));
            }
        }
        private string color = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] ColorList => Color.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedColor
        {
            get { return selectedColor; }
            set
            {
                if (string.Equals(selectedColor, value, StringComparison.Ordinal))
                    return;

                selectedColor = value;
                // Only the output command is announced, because colour has no price to refresh.
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedColor));
            }
        }
        private string selectedColor;
        #endregion

        #region Описание
        /// <summary>
        /// Description options from Settings\Description.txt. Like Color, they are unpriced, and
        /// the whole selected line replaces #Description#, including any bracketed text.
        /// </summary>
        public string Description
        {
            get { return description; }
            set
            {
                if (string.Equals(description, value, StringComparison.Ordinal))
                    return;

                description = value;
                RaisePropertyChanged(nameof(DescriptionList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Description));
            }
        }
        private string description = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] DescriptionList => Description.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedDescription
        {
            get { return selectedDescription; }
            set
            {
                if (string.Equals(selectedDescription, value, StringComparison.Ordinal))
                    return;

                selectedDescription = value;
                // No price getter exists for descriptions, so only the command is announced.
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedDescription));
            }
        }
        private string selectedDescription;
        #endregion

        #region Санузел
        /// <summary>
        /// Bathroom options from Settings\Bathroom.txt, priced once. The text before '(' fills
        /// #Bathroom#.
        /// </summary>
        public string Bathroom
        {
            get { return bathroom; }
            set
            {
                if (string.Equals(bathroom, value, StringComparison.Ordinal))
                    return;

                bathroom = value;
                RaisePropertyChanged(nameof(BathroomList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Bathroom));
            }
        }
        private string bathroom = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] BathroomList => Bathroom.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedBathroom
        {
            get { return selectedBathroom; }
            set
            {
                if (string.Equals(selectedBathroom, value, StringComparison.Ordinal))
                    return;

                selectedBathroom = value;
                // Recomputes the bathroom price through its getter.
                RaisePropertyChanged(nameof(SelectedPriceBathroom));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedBathroom));
            }
        }
        private string selectedBathroom;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceBathroom
        {
            get
            {
                // Bathroom is priced once, with no count.
                var price = SearchPrice(SelectedBathroom);
                PriceBathroom = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceBathroom
        {
            // Stored bathroom price summed by TotalPrice.
            get { return priceBathroom; }
            set
            {
                if (priceBathroom == value)
                    return;

                priceBathroom = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceBathroom));
            }
        }
        private int priceBathroom = 0;
        #endregion

        #region Потолок
        /// <summary>
        /// Ceiling options from Settings\Ceiling.txt, priced once. The text before '(' fills
        /// #Ceiling#.
        /// </summary>
        public string Ceiling
        {
            get { return ceiling; }
            set
            {
                if (string.Equals(ceiling, value, StringComparison.Ordinal))
                    return;

                ceiling = value;
                RaisePropertyChanged(nameof(CeilingList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Ceiling));
            }
        }
        private string ceiling = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] CeilingList => Ceiling.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedCeiling
        {
            get { return selectedCeiling; }
            set
            {
                if (string.Equals(selectedCeiling, value, StringComparison.Ordinal))
                    return;

                selectedCeiling = value;
                // Recomputes the ceiling price through its getter.
                RaisePropertyChanged(nameof(SelectedPriceCeiling));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedCeiling));
            }
        }
        private string selectedCeiling;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceCeiling
        {
            get
            {
                // Ceiling is priced once, with no count.
                var price = SearchPrice(SelectedCeiling);
                PriceCeiling = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceCeiling
        {
            // Stored ceiling price summed by TotalPrice.
            get { return priceCeiling; }
            set
            {
                if (priceCeiling == value)
                    return;

                priceCeiling = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceCeiling));
            }
        }
        private int priceCeiling = 0;
        #endregion

        #region Усиленный пол
        /// <summary>
        /// Reinforced floor options from Settings\ReinforcedFloor.txt, priced once. The text before
        /// '(' fills #ReinforcedFloor#.
        /// </summary>
        public string ReinforcedFloor
        {
            get { return reinforcedFloor; }
            set
            {
                if (string.Equals(reinforcedFloor, value, StringComparison.Ordinal))
                    return;

                reinforcedFloor = value;
                RaisePropertyChanged(nameof(ReinforcedFloorList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(ReinforcedFloor));
            }
        }
        private string reinforcedFloor = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] ReinforcedFloorList => ReinforcedFloor.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedReinforcedFloor
        {
            get { return selectedReinforcedFloor; }
            set
            {
                if (string.Equals(selectedReinforcedFloor, value, StringComparison.Ordinal))
                    return;

                selectedReinforcedFloor = value;
                // Recomputes the reinforced floor price through its getter.
                RaisePropertyChanged(nameof(SelectedPriceReinforcedFloor));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedReinforcedFloor));
            }
        }
        private string selectedReinforcedFloor;
        /// <summary>
        /// Значения цены по выбранному варианту
        /// </summary>
        public int SelectedPriceReinforcedFloor
        {
            get
            {
                // Reinforced floor is priced once, with no count.
                var price = SearchPrice(SelectedReinforcedFloor);
                PriceReinforcedFloor = price;
                return price;
            }
        }
        /// <summary>
        /// Цена за выбранный вариант
        /// </summary>
        public int PriceReinforcedFloor
        {
            // Stored reinforced floor price, the last of the 20 values TotalPrice sums.
            get { return priceReinforcedFloor; }
            set
            {
                if (priceReinforcedFloor == value)
                    return;

                priceReinforcedFloor = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PriceReinforcedFloor));
            }
        }
        private int priceReinforcedFloor = 0;
        #endregion

        #region Поставщики
        /// <summary>
        /// Parties for #Providers#, #ProvidersINN#, #ProvidersFullName# and #Company#, one per line
        /// as '/'-separated parts. DocumentInput reads two-part and three-part lines differently,
        /// and no price is taken from them.
        /// </summary>
        public string Providers
        {
            get { return providers; }
            set
            {
                if (string.Equals(providers, value, StringComparison.Ordinal))
                    return;

                providers = value;
                RaisePropertyChanged(nameof(ProvidersList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Providers));
            }
        }
        private string providers = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] ProvidersList => Providers.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedProviders
        {
            get { return selectedProviders; }
            set
            {
                if (string.Equals(selectedProviders, value, StringComparison.Ordinal))
                    return;

                selectedProviders = value;
                // Choosing a provider is one of the conditions DocumentInputCommand checks, so
                // only the command is announced.
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedProviders));
            }
        }
        /// <summary>
        /// Null until chosen, which keeps DocumentInputCommand disabled.
        /// </summary>
        private string selectedProviders;
        #endregion

        #region Покупатели
        /// <summary>
        /// Parties for #Buyers#, #BuyersINN# and #BuyersFullName#, in the same '/'-separated format
        /// as Providers.
        /// </summary>
        public string Buyers
        {
            get { return buyers; }
            set
            {
                if (string.Equals(buyers, value, StringComparison.Ordinal))
                    return;

                buyers = value;
                RaisePropertyChanged(nameof(BuyersList));
                RaisePropertyChanged(nameof(SaveSettingsCommand));
                RaisePropertyChanged(nameof(Buyers));
            }
        }
        private string buyers = "";
        /// <summary>
        /// Каждые перенос разделяется на отдельно
        /// </summary>
        public string[] BuyersList => Buyers.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Выбранный вариант
        /// </summary>
        public string SelectedBuyers
        {
            get { return selectedBuyers; }
            set
            {
                if (string.Equals(selectedBuyers, value, StringComparison.Ordinal))
                    return;

                selectedBuyers = value;
                // Choosing a buyer is one of the conditions DocumentInputCommand checks.
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(SelectedBuyers));
            }
        }
        /// <summary>
        /// Null until chosen, which keeps DocumentInputCommand disabled.
        /// </summary>
        private string selectedBuyers;
        #endregion

        #region Полив
        /// <summary>
        /// Printed at #WaterSupply# as "да" when set and "нет" otherwise. It has no effect on the
        /// price.
        /// </summary>
        public bool IsWaterSupply
        {
            get { return isWaterSupply; }
            set
            {
                if (isWaterSupply == value)
                    return;

                isWaterSupply = value;
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(IsWaterSupply));
            }
        }
        private bool isWaterSupply = false;
        #endregion

        #region Электрика
        /// <summary>
        /// Printed at #Cable# as "да" when set and "нет" otherwise. It has no effect on the price.
        /// </summary>
        public bool IslectricsInTheCable
        {
            get { return islectricsInTheCable; }
            set
            {
                if (islectricsInTheCable == value)
                    return;

                islectricsInTheCable = value;
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(IslectricsInTheCable));
            }
        }
        private bool islectricsInTheCable = false;
        #endregion

        #region НДС
        /// <summary>
        /// Decides whether TotalPrice adds NDS percent to the sum. DocumentInput also uses it to
        /// choose between a computed #Nds# amount and "0".
        /// </summary>
        public bool IsNDS
        {
            get { return isNDS; }
            set
            {
                if (isNDS == value)
                    return;

                RaisePropertiesChanged(nameof(TotalPrice));
                isNDS = value;
                // TotalPrice depends on this flag, so it is announced after the field changes.
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(IsNDS));
            }
        }
        private bool isNDS = false;

        /// <summary>
        /// Percentage rate used only while IsNDS is set. It is a double, so a rate such as 10.5 is
        /// applied as 0.105 in TotalPrice.
        /// </summary>
        public double NDS
        {
            get { return nDS; }
            set
            {
                if (nDS == value)
                    return;

                RaisePropertiesChanged(nameof(TotalPrice));
                nDS = value;
                RaisePropertyChanged(nameof(TotalPrice));
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(NDS));
            }
        }
        /// <summary>
        /// Default rate of 20, so switching IsNDS on adds a fifth to the sum unless the rate is
        /// changed.
        /// </summary>
        private double nDS = 20;
        #endregion

        #region Расположения сохранения
        /// <summary>
        /// Output folder for the generated .docx and PDF. DocumentInputCommand checks only that it
        /// is not empty; DocumentInput checks that the folder exists.
        /// </summary>
        public string FolderPath
        {
            get { return folderPath; }
            set
            {
                if (string.Equals(folderPath, value, StringComparison.Ordinal))
                    return;

                // Saved to application settings before the field changes, so the constructor
                // restores it on the next start.
                Properties.Settings.Default.FolderPath = value;
                Properties.Settings.Default.Save();
                folderPath = value;
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(FolderPath));
                RaisePropertiesChanged();
            }
        }
        private string folderPath;
        #endregion

        #region Закупщик
        /// <summary>
        /// Base name for both output files, for example "Order" gives Order.docx and Order.pdf in
        /// FolderPath. It must be non-empty for output to run.
        /// </summary>
        public string PurchasingName
        {
            get { return purchasingName; }
            set
            {
                if (string.Equals(purchasingName, value, StringComparison.Ordinal))
                    return;

                purchasingName = value;
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(PurchasingName));
            }
        }
        private string purchasingName;
        #endregion

        #region Номер договора
        /// <summary>
        /// Replaces #Dogovor# in the template. It must be non-empty for output to run.
        /// </summary>
        public string ContractNumber
        {
            get { return contractNumber; }
            set
            {
                if (string.Equals(contractNumber, value, StringComparison.Ordinal))
                    return;

                contractNumber = value;
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(ContractNumber));
            }
        }
        private string contractNumber;
        #endregion

        #region Лот
        /// <summary>
        /// Replaces #Lot# in the template. It must be non-empty for output to run.
        /// </summary>
        public string LotNumber
        {
            get { return lotNumber; }
            set
            {
                if (string.Equals(lotNumber, value, StringComparison.Ordinal))
                    return;

                lotNumber = value;
                RaisePropertyChanged(nameof(DocumentInputCommand));
                RaisePropertyChanged(nameof(LotNumber));
            }
        }
        private string lotNumber;
        #endregion

        /// <summary>
        /// Sums the 20 stored category prices; Color, Description, Providers and Buyers add
        /// nothing. With IsNDS set, the sum is raised by NDS percent: a sum of 100000 at NDS 20
        /// gives 100000*0.2 + 100000 = 120000. Without it, the plain sum is returned. LINQ sums int
        /// values in checked arithmetic, so a sum beyond int range throws before conversion to
        /// double. Only stored prices are read, so a category counts once its SelectedPrice getter
        /// has run.
        /// </summary>
        public double TotalPrice => IsNDS ? (new[] { SizePrice, PriceBlackFloor, PriceFinishFloor, PriceFloorLags, PriceVaporBarrier, PriceFrame, PriceInteriorDecoration, PriceWindow, PriceExteriorDecoration, PriceStreetDoors, PriceInsulation, PriceSockets, PriceLamps, PricePartitionsWithoutDoors, PricePartitionsWithDoors, PriceVentilation, PriceRoof, PriceBathroom, PriceCeiling, PriceReinforcedFloor }.Sum() * (NDS / 100)) + new[] { SizePrice, PriceBlackFloor, PriceFinishFloor, PriceFloorLags, PriceVaporBarrier, PriceFrame, PriceInteriorDecoration, PriceWindow, PriceExteriorDecoration, PriceStreetDoors, PriceInsulation, PriceSockets, PriceLamps, PricePartitionsWithoutDoors, PricePartitionsWithDoors, PriceVentilation, PriceRoof, PriceBathroom, PriceCeiling, PriceReinforcedFloor }.Sum() : new[] { SizePrice, PriceBlackFloor, PriceFinishFloor, PriceFloorLags, PriceVaporBarrier, PriceFrame, PriceInteriorDecoration, PriceWindow, PriceExteriorDecoration, PriceStreetDoors, PriceInsulation, PriceSockets, PriceLamps, PricePartitionsWithoutDoors, PricePartitionsWithDoors, PriceVentilation, PriceRoof, PriceBathroom, PriceCeiling, PriceReinforcedFloor }.Sum();

        /// <summary>
        /// Считывание настроек с файла
        /// </summary>
        public string ReadFile(string path)
        {
            // The path is built from the application's base directory rather than the working
            // directory, so the files are found however the program is started.
            string relativePath = Path.Combine("Settings", path + ".txt");
            string fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePath);

            // A missing file yields an empty string and so an empty option list. The whole file is
            // read as UTF-8, including \r\n endings, which the list properties remove.
            if (File.Exists(fullPath)) return File.ReadAllText(fullPath, Encoding.UTF8);
            else return string.Empty;
        }
        /// <summary>
        /// All seven conditions must hold. TotalPrice &gt; 0 means at least one priced choice must
        /// give a non-zero amount before output is allowed. FolderPath is only tested for being
        /// non-empty here.
        /// </summary>
        public DelegateCommand DocumentInputCommand => new DelegateCommand(DocumentInput, () => !string.IsNullOrEmpty(PurchasingName) && !string.IsNullOrEmpty(ContractNumber) && !string.IsNullOrEmpty(LotNumber) && SelectedProviders != null && SelectedBuyers != null && TotalPrice > 0 && !string.IsNullOrEmpty(FolderPath));
        /// <summary>
        /// Each page command assigns a brand-new page control, so any state held in the previous
        /// page object is dropped on every switch, while this view model's properties keep their
        /// values.
        /// </summary>
        public DelegateCommand CalculatorPageCommand => new DelegateCommand(() =>
        {
            CurrentPage = new CalculatorPage();
        });
        public DelegateCommand ImagesPageCommand => new DelegateCommand(() =>
        {
            CurrentPage = new ImagesPage();
        });
        public DelegateCommand SettingPageCommand => new DelegateCommand(() =>
        {
            CurrentPage = new SettingsPage();
        });
        /// <summary>
        /// Appends each chosen file as an Img wrapping a WPF Image control. Multiselect is not set
        /// on the dialog, so FileNames holds at most one path, though the loop would handle more.
        /// </summary>
        public DelegateCommand AddImagesCommand => new DelegateCommand(() =>
        {
            var openFileDialog = new OpenFileDialog();
            // The filter only limits which files the dialog lists; the code does not check file
            // types itself.
            openFileDialog.Filter = "Image Files (*.jpg, *.jpeg, *.png) | *.jpg; *.jpeg; *.png";

            if (openFileDialog.ShowDialog() == true)
            {
                foreach (string path in openFileDialog.FileNames)
                {
                    BitmapImage bitmapImage = new BitmapImage();
                    // UriSource must be set between BeginInit and EndInit, because a BitmapImage
                    // cannot be changed after EndInit.
                    bitmapImage.BeginInit();
                    bitmapImage.UriSource = new Uri(path);
                    bitmapImage.EndInit();

                    // The Uri built from the dialog path stays in the image's Source.
                    // DocumentInput later turns that Source back into a string for Word's
                    // AddPicture.
                    Images.Add(new Img
                    {
                        Image = new System.Windows.Controls.Image
                        {
                            Source = bitmapImage
                        }
                    });
                }
            }
        });
        /// <summary>
        /// Сохранение настроек
        /// </summary>
        public DelegateCommand SaveSettingsCommand => new DelegateCommand(() =>
        {
            // Writes each category's list form rather than its raw text, so blank lines and
            // carriage returns are dropped and each option is rewritten on its own line. If a
            // write throws, the files after it and the success message are skipped.
            WriteToFile("Size", SizeList);
            WriteToFile("BlackFloor", BlackFloorList);
            WriteToFile("FinishFloor", FinishFloorList);
            WriteToFile("FloorLags", FloorLagsList);
            WriteToFile("VaporBarrier", VaporBarrierList);
            WriteToFile("Frame", FrameList);
            WriteToFile("InteriorDecoration", InteriorDecorationList);
            WriteToFile("Window", WindowList);
            WriteToFile("ExteriorDecoration", ExteriorDecorationList);
            WriteToFile("StreetDoors", StreetDoorsList);
            WriteToFile("Insulation", InsulationList);
            WriteToFile("Sockets", SocketsList);
            WriteToFile("Lamps", LampsList);
            WriteToFile("PartitionsWithoutDoors", PartitionsWithoutDoorsList);
            WriteToFile("PartitionsWithDoors", PartitionsWithDoorsList);
            WriteToFile("Ventilation", VentilationList);
            WriteToFile("Roof", RoofList);
            WriteToFile("Description", DescriptionList);
            WriteToFile("Bathroom", BathroomList);
            WriteToFile("Ceiling", CeilingList);
            WriteToFile("ReinforcedFloor", ReinforcedFloorList);
            WriteToFile("Providers", ProvidersList);
            WriteToFile("Buyers", BuyersList);
            WriteToFile("Color", ColorList);

            // Shown once, after all 24 files have been written.
            MessageBox.Show("Успешно сохранено", "Расчет «Бытовки»", MessageBoxButton.OK, MessageBoxImage.Information);
        });
        /// <summary>
        /// Запись в файл
        /// </summary>
        public static void WriteToFile(string path, string[] lines)
        {
            // Resolves the same Settings\<name>.txt path as ReadFile. Neither method creates the
            // Settings folder, so File.WriteAllText throws if the folder does not exist.
            string relativePath = Path.Combine("Settings", path + ".txt");
            string fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePath);
            // Truncates the file first because the StreamWriter below appends. Without this, the
            // new lines would follow the old ones.
            File.WriteAllText(fullPath, string.Empty); //Удаление старого 
            // StreamWriter's default encoding is UTF-8 without a byte order mark, which ReadFile
            // reads back as UTF-8.
            using (StreamWriter sw = new StreamWriter(fullPath, true))
            {
                foreach (var l in lines)
                {
                    // WriteLine ends every line, the last one included, with a newline. ReadFile
                    // returns that trailing newline, and the list split drops the empty piece
                    // after it.
                    sw.WriteLine(l);
                }
            }
        }
        /// <summary>
        /// Removes the Img passed as the command parameter. An item that is not in the collection
        /// is ignored.
        /// </summary>
        public DelegateCommand<Img> DeleteImageCommand => new DelegateCommand<Img>((img) =>
        {
            Images.Remove(img);
        });
        /// <summary>
        /// Поиск цену в выбранном размере
        /// </summary>
        private int SearchPrice(string selectedSize)
        {
            // Takes the first run of digits in round brackets as the price, e.g. "Брус 100x50
            // (1500)" gives 1500. A line with no bracketed number is priced at 0, so descriptive
            // entries can sit in a list without affecting the total; so is no selection (null).
            string pattern = @"\((\d+)\)";
            // Regex.Match returns the leftmost match, so "Board (2) (500)" prices at 2, not 500.
            // Text such as "(12.5)", "(-100)" or "( 100 )" does not match and prices at 0.
            Match match = Regex.Match(selectedSize ?? "", pattern);

            if (match.Success)
            {
                string priceText = match.Groups[1].Value;
                // A digit run too long for int, such as eleven nines, makes int.Parse throw
                // OverflowException, which leaves through the calling price getter.
                return int.Parse(priceText);
            }
            else return 0;
        }
        /// <summary>
        /// Uses the Windows Forms folder browser. Cancelling leaves FolderPath unchanged; OK
        /// assigns it, and the setter saves it to settings.
        /// </summary>
        public DelegateCommand FolderPathCommand => new DelegateCommand(() =>
        {
            var dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                FolderPath = dialog.SelectedPath;
            }
        });
        /// <summary>
        /// Expects the window as the command parameter. With no parameter, window is null and
        /// setting WindowState throws.
        /// </summary>
        public DelegateCommand<Window> MinimizeCommand => new DelegateCommand<Window>((window) =>
        {
            window.WindowState = WindowState.Minimized;
        });
        /// <summary>
        /// Expects the window as the command parameter. With no parameter, window is null and Close
        /// throws.
        /// </summary>
        public DelegateCommand<Window> CloseCommand => new DelegateCommand<Window>((window) =>
        {
            window.Close();
        });
        /// <summary>
        /// Runs when DocumentInputCommand's conditions hold. It builds the paths, checks the folder
        /// and then the template, fills a copy of the template through Word, and writes the .docx
        /// and then the PDF.
        /// </summary>
        private void DocumentInput()
        {
            // The template is read from Template\Template.docx beside the executable.
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory ?? string.Empty, @"Template\Template.docx");
            // Both outputs are named after PurchasingName, so a run with the same name in the same
            // folder targets the same two files.
            string saveTemplate = Path.Combine(FolderPath, $"{PurchasingName}.docx");
            string savePdfDocument = Path.Combine(FolderPath, $"{PurchasingName}.pdf");

            // The folder is checked before the template, so a bad FolderPath is reported even when
            // the template is also missing.
            if (System.IO.Directory.Exists(FolderPath))
            {
                if (File.Exists(source))
                {
                    // Starts a new Word instance through COM interop for each document, so Word
                    // must be installed. The instance is quit at the end of the success path.
                    Application application = new Application();
                    Microsoft.Office.Interop.Word.Documents docs = application.Documents;
                    Microsoft.Office.Interop.Word.Document document;

                    // The template is opened directly but only ever saved under new names, so the
                    // template file on disk keeps its placeholders.
                    document = docs.Open(source);
                    document.Activate();

                    //Фотографии
                    string serchStr = "#Work#"; //Заменяемое слово
                    Range range = document.Content;
                    // Find.Execute on a Range moves that range onto the match when one is found,
                    // which is why range serves as the picture insertion point.
                    range.Find.Execute(serchStr);

                    if (range.Find.Found)
                    {
                        // Pictures follow the order of Images. An empty collection inserts
                        // nothing, and a missing #Work# marker skips the pictures entirely.
                        foreach (var img in Images)
                        {
                            // The string form of each image's Source is passed to AddPicture as
                            // the file to insert, and the picture's paragraph is then centred.
                            InlineShape shape = range.InlineShapes.AddPicture(img.Image.Source.ToString());
                            shape.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;

                            // range.Next() returns the next unit of text after the range. Without
                            // this step, every AddPicture call would target the same range.
                            range = range.Next();
                        }
                    }

                    Microsoft.Office.Interop.Word.Find find;
                    find = application.Selection.Find;
                    find.Text = "#Work#";
                    Microsoft.Office.Interop.Word.Replacement replacement = find.Replacement;
                    replacement.Text = "";
                    // Replacing #Work# with an empty string removes the marker after the pictures
                    // are placed. The remaining blocks use the same Selection.Find replace-all
                    // pattern for each placeholder.
                    find.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find1;
                    find1 = application.Selection.Find;
                    find1.Text = "#Dogovor#";
                    Microsoft.Office.Interop.Word.Replacement replacement1 = find1.Replacement;
                    // Through the command, ContractNumber is guaranteed non-empty here, so
                    // ToString is never called on null.
                    replacement1.Text = ContractNumber.ToString();
                    find1.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find2;
                    find2 = application.Selection.Find;
                    find2.Text = "#Company#";
                    Microsoft.Office.Interop.Word.Replacement replacement2 = find2.Replacement;
                    // #Company# always takes the first '/'-separated part, whatever the number of
                    // parts.
                    replacement2.Text = SelectedProviders?.Split('/')[0];
                    find2.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find3;
                    find3 = application.Selection.Find;
                    find3.Text = "#Lot#";
                    Microsoft.Office.Interop.Word.Replacement replacement3 = find3.Replacement;
                    replacement3.Text = LotNumber;
                    find3.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find4;
                    find4 = application.Selection.Find;
                    find4.Text = "#Description#";
                    Microsoft.Office.Interop.Word.Replacement replacement4 = find4.Replacement;
                    // Description is not cut at '(', so the whole chosen line appears in the
                    // document.
                    replacement4.Text = SelectedDescription;
                    find4.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find5;
                    find5 = application.Selection.Find;
                    find5.Text = "#Size#";
                    Microsoft.Office.Interop.Word.Replacement replacement5 = find5.Replacement;
                    // Split('(')[0] keeps only the text before the first '(' so the bracketed
                    // price never reaches the document. "3x6 (120000)" becomes "3x6 ", trailing
                    // space included.
                    replacement5.Text = SelectedSize?.Split('(')[0];
                    find5.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find6;
                    find6 = application.Selection.Find;
                    find6.Text = "#BlackFloor#";
                    Microsoft.Office.Interop.Word.Replacement replacement6 = find6.Replacement;
                    replacement6.Text = SelectedBlackFloor?.Split('(')[0];
                    find6.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find7;
                    find7 = application.Selection.Find;
                    find7.Text = "#FinishFloor#";
                    Microsoft.Office.Interop.Word.Replacement replacement7 = find7.Replacement;
                    replacement7.Text = SelectedFinishFloor?.Split('(')[0];
                    find7.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find8;
                    find8 = application.Selection.Find;
                    find8.Text = "#FloorLags#";
                    Microsoft.Office.Interop.Word.Replacement replacement8 = find8.Replacement;
                    replacement8.Text = SelectedFloorLags?.Split('(')[0];
                    find8.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find9;
                    find9 = application.Selection.Find;
                    find9.Text = "#VaporBarrier#";
                    Microsoft.Office.Interop.Word.Replacement replacement9 = find9.Replacement;
                    replacement9.Text = SelectedVaporBarrier?.Split('(')[0];
                    find9.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find10;
                    find10 = application.Selection.Find;
                    find10.Text = "#Frame#";
                    Microsoft.Office.Interop.Word.Replacement replacement10 = find10.Replacement;
                    replacement10.Text = SelectedFrame?.Split('(')[0];
                    find10.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find11;
                    find11 = application.Selection.Find;
                    find11.Text = "#InteriorDecoration#";
                    Microsoft.Office.Interop.Word.Replacement replacement11 = find11.Replacement;
                    replacement11.Text = SelectedInteriorDecoration?.Split('(')[0];
                    find11.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find12;
                    find12 = application.Selection.Find;
                    find12.Text = "#Window#";
                    Microsoft.Office.Interop.Word.Replacement replacement12 = find12.Replacement;
                    // Counted items print name and quantity. "PVC (5000)" with WindowCount 3
                    // becomes "PVC , 3 шт.". If there is no selection, or the name before '(' is
                    // blank, the placeholder is emptied.
                    replacement12.Text = !string.IsNullOrWhiteSpace(SelectedWindow?.Split('(')[0]) ? (SelectedWindow?.Split('(')[0] + ", " + WindowCount + " шт.") : "";
                    find12.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find13;
                    find13 = application.Selection.Find;
                    find13.Text = "#ExteriorDecoration#";
                    Microsoft.Office.Interop.Word.Replacement replacement13 = find13.Replacement;
                    replacement13.Text = SelectedExteriorDecoration?.Split('(')[0];
                    find13.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find14;
                    find14 = application.Selection.Find;
                    find14.Text = "#StreetDoors#";
                    Microsoft.Office.Interop.Word.Replacement replacement14 = find14.Replacement;
                    // Same name-plus-count form as windows, using StreetDoorsCount. No selection
                    // gives an empty string rather than null.
                    replacement14.Text = !string.IsNullOrWhiteSpace(SelectedStreetDoors?.Split('(')[0]) ? (SelectedStreetDoors?.Split('(')[0] + ", " + StreetDoorsCount + " шт.") : "";
                    find14.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find15;
                    find15 = application.Selection.Find;
                    find15.Text = "#Insulation#";
                    Microsoft.Office.Interop.Word.Replacement replacement15 = find15.Replacement;
                    replacement15.Text = SelectedInsulation?.Split('(')[0];
                    find15.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find16;
                    find16 = application.Selection.Find;
                    find16.Text = "#Sockets#";
                    Microsoft.Office.Interop.Word.Replacement replacement16 = find16.Replacement;
                    // Same name-plus-count form, using SocketsCount. A negative count would print
                    // as written, for example "-2 шт.".
                    replacement16.Text = !string.IsNullOrWhiteSpace(SelectedSockets?.Split('(')[0]) ? (SelectedSockets?.Split('(')[0] + ", " + SocketsCount + " шт.") : "";
                    find16.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find17;
                    find17 = application.Selection.Find;
                    find17.Text = "#Lamps#";
                    Microsoft.Office.Interop.Word.Replacement replacement17 = find17.Replacement;
                    // Same name-plus-count form, using LampsCount.
                    replacement17.Text = !string.IsNullOrWhiteSpace(SelectedLamps?.Split('(')[0]) ? (SelectedLamps?.Split('(')[0] + ", " + LampsCount + " шт.") : "";
                    find17.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find18;
                    find18 = application.Selection.Find;
                    find18.Text = "#PartitionsWithoutDoors#";
                    Microsoft.Office.Interop.Word.Replacement replacement18 = find18.Replacement;
                    replacement18.Text = SelectedPartitionsWithoutDoors?.Split('(')[0];
                    find18.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find19;
                    find19 = application.Selection.Find;
                    find19.Text = "#PartitionsWithDoors#";
                    Microsoft.Office.Interop.Word.Replacement replacement19 = find19.Replacement;
                    replacement19.Text = SelectedPartitionsWithDoors?.Split('(')[0];
                    find19.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find20;
                    find20 = application.Selection.Find;
                    find20.Text = "#Ventilation#";
                    Microsoft.Office.Interop.Word.Replacement replacement20 = find20.Replacement;
                    // Same name-plus-count form, using VentilationCount.
                    replacement20.Text = !string.IsNullOrWhiteSpace(SelectedVentilation?.Split('(')[0]) ? (SelectedVentilation?.Split('(')[0] + ", " + VentilationCount + " шт.") : "";
                    find20.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find21;
                    find21 = application.Selection.Find;
                    find21.Text = "#Roof#";
                    Microsoft.Office.Interop.Word.Replacement replacement21 = find21.Replacement;
                    replacement21.Text = SelectedRoof?.Split('(')[0];
                    find21.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find22;
                    find22 = application.Selection.Find;
                    find22.Text = "#Color#";
                    Microsoft.Office.Interop.Word.Replacement replacement22 = find22.Replacement;
                    // Colour is not cut at '(', so the whole chosen line appears in the document.
                    replacement22.Text = SelectedColor;
                    find22.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find23;
                    find23 = application.Selection.Find;
                    find23.Text = "#Bathroom#";
                    Microsoft.Office.Interop.Word.Replacement replacement23 = find23.Replacement;
                    replacement23.Text = SelectedBathroom?.Split('(')[0];
                    find23.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find24;
                    find24 = application.Selection.Find;
                    find24.Text = "#Ceiling#";
                    Microsoft.Office.Interop.Word.Replacement replacement24 = find24.Replacement;
                    replacement24.Text = SelectedCeiling?.Split('(')[0];
                    find24.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find25;
                    find25 = application.Selection.Find;
                    find25.Text = "#ReinforcedFloor#";
                    Microsoft.Office.Interop.Word.Replacement replacement25 = find25.Replacement;
                    replacement25.Text = SelectedReinforcedFloor?.Split('(')[0];
                    find25.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find26;
                    find26 = application.Selection.Find;
                    find26.Text = "#WaterSupply#";
                    Microsoft.Office.Interop.Word.Replacement replacement26 = find26.Replacement;
                    // The document gets "да" or "нет" rather than a bool's default text.
                    replacement26.Text = IsWaterSupply ? "да" : "нет";
                    find26.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find27;
                    find27 = application.Selection.Find;
                    find27.Text = "#Cable#";
                    Microsoft.Office.Interop.Word.Replacement replacement27 = find27.Replacement;
                    replacement27.Text = IslectricsInTheCable ? "да" : "нет";
                    find27.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find28;
                    find28 = application.Selection.Find;
                    find28.Text = "#Providers#";
                    Microsoft.Office.Interop.Word.Replacement replacement28 = find28.Replacement;
                    // Three parts "X/Y/Z" give "X". Two parts "X/Z" give "ИП X". Any other count
                    // gives the first part. Each placeholder here ends with '#', so "#Providers#"
                    // does not match inside "#ProvidersINN#" or "#ProvidersFullName#".
                    replacement28.Text = SelectedProviders?.Split('/').Count() == 3 ? SelectedProviders?.Split('/')[0] : SelectedProviders?.Split('/').Count() == 2 ? "ИП " + SelectedProviders?.Split('/')[0] : SelectedProviders?.Split('/')[0];
                    find28.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find29;
                    find29 = application.Selection.Find;
                    find29.Text = "#ProvidersINN#";
                    Microsoft.Office.Interop.Word.Replacement replacement29 = find29.Replacement;
                    // Three parts "X/Y/Z" give "ИНН Z", two parts "X/Z" give "ИНН Z", and a line
                    // without '/' leaves the placeholder empty.
                    replacement29.Text = SelectedProviders?.Split('/').Count() == 3 ? "ИНН " + SelectedProviders?.Split('/')[2] : SelectedProviders?.Split('/').Count() == 2 ? "ИНН " + SelectedProviders?.Split('/')[1] : "";
                    find29.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find30;
                    find30 = application.Selection.Find;
                    find30.Text = "#ProvidersFullName#";
                    Microsoft.Office.Interop.Word.Replacement replacement30 = find30.Replacement;
                    // Three parts "X/Y/Z" give "Y". Two parts, or any other count, give the first
                    // part, so a single-part line fills all three provider placeholders from the
                    // same text.
                    replacement30.Text = SelectedProviders?.Split('/').Count() == 3 ? SelectedProviders?.Split('/')[1] : SelectedProviders?.Split('/').Count() == 2 ? SelectedProviders?.Split('/')[0] : SelectedProviders?.Split('/')[0];
                    find30.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find31;
                    find31 = application.Selection.Find;
                    find31.Text = "#Buyers#";
                    Microsoft.Office.Interop.Word.Replacement replacement31 = find31.Replacement;
                    // Same part rules as #Providers#, applied to the selected buyer line.
                    replacement31.Text = SelectedBuyers?.Split('/').Count() == 3 ? SelectedBuyers?.Split('/')[0] : SelectedBuyers?.Split('/').Count() == 2 ? "ИП " + SelectedBuyers?.Split('/')[0] : SelectedBuyers?.Split('/')[0];
                    find31.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find32;
                    find32 = application.Selection.Find;
                    find32.Text = "#BuyersINN#";
                    Microsoft.Office.Interop.Word.Replacement replacement32 = find32.Replacement;
                    // Same part rules as #ProvidersINN#, applied to the selected buyer line.
                    replacement32.Text = SelectedBuyers?.Split('/').Count() == 3 ? "ИНН " + SelectedBuyers?.Split('/')[2] : SelectedBuyers?.Split('/').Count() == 2 ? "ИНН " + SelectedBuyers?.Split('/')[1] : "";
                    find32.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find33;
                    find33 = application.Selection.Find;
                    find33.Text = "#BuyersFullName#";
                    Microsoft.Office.Interop.Word.Replacement replacement33 = find33.Replacement;
                    // Same part rules as #ProvidersFullName#, applied to the selected buyer line.
                    replacement33.Text = SelectedBuyers?.Split('/').Count() == 3 ? SelectedBuyers?.Split('/')[1] : SelectedBuyers?.Split('/').Count() == 2 ? SelectedBuyers?.Split('/')[0] : SelectedBuyers?.Split('/')[0];
                    find33.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find34;
                    find34 = application.Selection.Find;
                    find34.Text = "#Sum#";
                    Microsoft.Office.Interop.Word.Replacement replacement34 = find34.Replacement;
                    // The double is formatted with the current culture's default format, so a
                    // fractional total may print with a comma or a point.
                    replacement34.Text = TotalPrice.ToString();
                    find34.Execute(Replace: WdReplace.wdReplaceAll);

                    Microsoft.Office.Interop.Word.Find find35;
                    find35 = application.Selection.Find;
                    find35.Text = "#Nds#";
                    Microsoft.Office.Interop.Word.Replacement replacement35 = find35.Replacement;
                    // TotalPrice already includes NDS, so the NDS share is recovered by dividing
                    // it back out: a total of 120000 at NDS 20 gives 120000 - 120000/1.2 = 20000.
                    // With IsNDS off, the placeholder gets "0".
                    replacement35.Text = IsNDS ? (TotalPrice - (TotalPrice / (1 + NDS / 100))).ToString() : 0.ToString();
                    find35.Execute(Replace: WdReplace.wdReplaceAll);

                    // The filled document is saved first as the .docx in FolderPath.
                    document.SaveAs(saveTemplate, WdSaveOptions.wdSaveChanges);
                    // The PDF is exported from the same filled document, so both files have the
                    // same content.
                    document.SaveAs(savePdfDocument, WdSaveFormat.wdFormatPDF, WdSaveOptions.wdSaveChanges);
                    // Closes without saving again; the two files just written are the only saved
                    // results.
                    document.Close(false);
                    application.Quit();

                    // Reached only after both files are saved and Word has quit.
                    MessageBox.Show("Успешно сохранено", "Расчет «Бытовки»", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else MessageBox.Show("Шаблон не найден!", "Расчет «Бытовки»", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // A FolderPath that is not an existing directory stops before Word is started.
                MessageBox.Show("Не корректный путь для сохранения!", "Расчет «Бытовки»", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
