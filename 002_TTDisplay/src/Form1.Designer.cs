using System;

namespace TT_Display
{
    public partial class Form1
    {
        delegate void writeHistorieEventHandler(string line);
        delegate void getDgvColValueEventHandler(int colVorschau);
        delegate void setBtnRunningTextEventHandler(string text);
        delegate void getDisziplinEventHandler();
        delegate void getLaengeEventHandler();
        delegate void getStdZeitEventHandler();
        delegate void getMaxZeitEventHandler();
        delegate void getMultiplyEventHandler();
        delegate void setLaengeTextEventHandler(string text);
        delegate void setStdZeitTextEventHandler(string text);
        delegate void setMaxZeitTextEventHandler(string text);
        delegate void setMultiplyTextEventHandler(string text);
        delegate void setLMulTextEventHandler(string text);
        delegate void setPanelVisibilityEventHandler();
        delegate void getGruppeEventHandler();
        delegate void button_ClickEventHandler(object sender, EventArgs e);
        delegate void timer2_TickEventHandler(object sender, EventArgs e);
    }
}
