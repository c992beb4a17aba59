UPDATE DbVersion SET Major = 10, Minor = 14, Build = 10939;
